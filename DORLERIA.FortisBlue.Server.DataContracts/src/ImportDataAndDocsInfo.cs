using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class ImportDataAndDocsInfo : CaptureBase
    {
        /// <summary>
        /// Leaves everything at its default, for deserializers that set properties afterwards.
        /// </summary>
        public ImportDataAndDocsInfo()
        {
        }

        /// <summary>
        /// Takes the destination, type, template and file settings of a batch import task; its path
        /// or data file becomes DataFile.
        /// </summary>
        public ImportDataAndDocsInfo(BatchImportInfo info)
        {
            // A null info throws NullReferenceException here, before any member is set.
            DBID = info.DBID;
            DestinationFolderOrInboxID = info.DestinationFolderOrInboxID;
            TypeID = info.TypeID;
            UseDataForSystemEnteredFields = info.UseDataForSystemEnteredFields;
            OcrSettings = info.OcrSettings;
            ImageEnhancementSettings = info.ImageEnhancementSettings;
            CaptureTemplateId = info.CaptureTemplateId;
            DecryptPassword = info.DecryptPassword;
            BackupPath = info.BackupPath;
            // The names differ between the two types: PathOrDataFile becomes DataFile, and both
            // delete flags are renamed. Keep this pairing when renaming either side.
            DataFile = info.PathOrDataFile;
            DeleteDataFile = info.DeleteDataFileOnImport;
            DeleteDocumentFiles = info.DeleteFilesOnImport;
        }

        public string BackupPath { get; set; }
        public Guid CaptureTemplateId { get; set; }
        public string DataFile { get; set; }
        public string DecryptPassword { get; set; }
        public bool DeleteDataFile { get; set; }
        public bool DeleteDocumentFiles { get; set; }
    }
}
