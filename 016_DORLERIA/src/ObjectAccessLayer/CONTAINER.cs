/*
 * Declares CONTAINER as a base type with no members; FOLDER and QUERYSET derive from it.
 */
namespace ObjectAccessLayer
{
    public class CONTAINER
    {
    }

    public class FOLDER : CONTAINER
    {
    }

    public class QUERYSET : CONTAINER
    {
    }
}
