namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// The kinds of document type that FortisType.GetTypes selects by their attribute bits; All
    /// selects every type.
    /// </summary>
    public enum FortisTypes
    {
        All,
        Folder,
        Document,
        FullTextDocument,
        System
    }
}
