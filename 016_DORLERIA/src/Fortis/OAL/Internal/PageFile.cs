namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// A version's page file, as FTBPageInfo describes it.
    /// </summary>
    public class PageFile
    {
        /// <summary>
        /// How a version's pages are stored (FTBPageInfo.StorageType): one file per page, one
        /// file holding several pages, or auxiliary files kept beside the page.
        /// </summary>
        public enum StorageType
        {
            singlePage = 1,
            multiPage = 2,
            auxFiles = 3
        }
    }
}
