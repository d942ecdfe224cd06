/*
 * Declares the INBASKET class, which has no members, state or behavior.
 */
namespace ObjectAccessLayer
{
    public class INBASKET
    {
    }
}
