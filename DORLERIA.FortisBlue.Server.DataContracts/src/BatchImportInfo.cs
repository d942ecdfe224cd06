using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Adds batch settings to ImportInfo. Its serialized form also includes the base class fields.
    /// </summary>
    [Serializable]
    public class BatchImportInfo : ImportInfo
    {
        public string BackupPath { get; set; }
        public string BatchImportDescription { get; set; }
        public string BatchImportName { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        /// <summary>
        /// DeleteDataFileOnImport and DeleteFilesOnImport are separate flags, so the data file and
        /// the source files are controlled independently.
        /// </summary>
        public bool DeleteDataFileOnImport { get; set; }
        public bool DeleteFilesOnImport { get; set; }
        public bool IsDataFolder { get; set; }
        public bool IsPath { get; set; }
        public bool IsPlanetPress { get; set; }
        public string PathOrDataFile { get; set; }
        public string SearchPattern { get; set; }
        public Guid TaskID { get; set; }
        public TaskSchedule TaskSchedule { get; set; }
        public byte[] TimeStamp { get; set; }
    }
}
