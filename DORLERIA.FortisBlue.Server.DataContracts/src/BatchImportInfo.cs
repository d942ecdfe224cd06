using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class BatchImportInfo
    {
        public bool AddToFTNow { get; set; }
        public string BackupPath { get; set; }
        public BarcodeSeperationSettings BarcodeSeperationSettings { get; set; }
        public string BatchImportDescription { get; set; }
        public string BatchImportName { get; set; }
        public Guid CaptureTemplateId { get; set; }
        public bool ConvertToImage { get; set; }
        public Guid DBID { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string DecryptPassword { get; set; }
        public bool DeleteBlankPage { get; set; }
        public bool DeleteDataFileOnImport { get; set; }
        public bool DeleteFilesOnImport { get; set; }
        public string Description { get; set; }
        public Guid DestinationFolderOrInboxID { get; set; }
        public object[] FieldData { get; set; }
        public FieldGroupData[] FieldGroupData { get; set; }
        public ImageEnhancementSettings ImageEnhancementSettings { get; set; }
        public ImportPageSeperation ImportPageSeperation { get; set; }
        public bool IsDataFolder { get; set; }
        public bool IsPath { get; set; }
        public bool IsPlanetPress { get; set; }
        public string Name { get; set; }
        public int PageCount { get; set; }
        public string PathOrDataFile { get; set; }
        public string SearchPattern { get; set; }
        public Guid TaskID { get; set; }
        public TaskSchedule TaskSchedule { get; set; }
        public byte[] TimeStamp { get; set; }
        public Guid TypeID { get; set; }
        public bool UseDataForSystemEnteredFields { get; set; }
    }
}
