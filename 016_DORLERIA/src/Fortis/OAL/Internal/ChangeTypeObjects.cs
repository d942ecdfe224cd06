namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>The kinds of object a ChangeType request names.</summary>
    public enum ChangeTypeObjects
    {
    }
}
