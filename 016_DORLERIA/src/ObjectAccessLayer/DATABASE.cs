/*
 * Initialize calls Module1.bjf with no arguments and adds no logic of its own.
 */
namespace ObjectAccessLayer
{
    public class DATABASE
    {
               public static void Initialize()
        {
            Module1.bjf();
        }
    }
}
