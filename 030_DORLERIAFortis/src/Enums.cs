namespace DORLERIA.Fortis
{
    /// <summary>
    /// How a checked-out document is checked in.
    /// </summary>
    public enum CheckInOptions
    {
        NEW_DOCUMENT,
        NEW_VERSION,
        NEW_MINOR_VERSION,
        MinorFromWorking
    }

    /// <summary>
    /// Where pages go relative to a page or a document (book) when pages are inserted, moved or
    /// merged.
    /// </summary>
    public enum PageLocation
    {
        Before,
        After,
        Replace,
        END,
        ToBeforeBook = Before,
        ToAfterBook = After,
        ReplaceBook = 6
    }

    /// <summary>
    /// The server base folders that the administration lists: batch import, index files and
    /// IDD files.
    /// </summary>
    public enum BaseFilePath
    {
        Import,
        Index,
        IDD
    }

    /// <summary>
    /// The web applications of the product.
    /// </summary>
    public enum enumFortisApp
    {
        FortisBlueClient
    }

    /// <summary>
    /// The status of a file site database.
    /// </summary>
    public enum FileSiteDatabaseStatusEnum
    {
        Active
    }
}
