using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class UserPreferences
    {
        public bool DisableSilverlightPrinting { get; set; }
        public short DocumentInitialSize { get; set; }
        public short DocumentThumbnailSize { get; set; }
        public bool EnableResultMouseover { get; set; }
        public bool EnterSaveOnLastField { get; set; }
        public int GridColumnOrder_CheckedOutBy { get; set; }
        public int GridColumnOrder_DateCreated { get; set; }
        public int GridColumnOrder_DateModified { get; set; }
        public int GridColumnOrder_Description { get; set; }
        public int GridColumnOrder_DocumentID { get; set; }
        public int GridColumnOrder_FolderID { get; set; }
        public int GridColumnOrder_ID { get; set; }
        public int GridColumnOrder_Name { get; set; }
        public int GridColumnOrder_PageCount { get; set; }
        public int GridColumnOrder_Version { get; set; }
        public bool HighlightHits { get; set; }
        public string HomeLocation { get; set; }
        public bool IncludeDateAndTime { get; set; }
        public bool MailAttachDocuments { get; set; }
        public bool MailDocsAsLinks { get; set; }
        public bool MailEncryptDocuments { get; set; }
        public string MailEncryptPassword { get; set; }
        public short MailFormat { get; set; }
        public bool MailIncludeIndexData { get; set; }
        public bool NextDocumentOnSave { get; set; }
        public string OcrLanguage { get; set; }
        public short OpenDocInTabOrWindow { get; set; }
        public short PageDocumentBy { get; set; }
        public bool PinNavigationPanel { get; set; }
        public bool PromptOnExit { get; set; }
        public bool QueryMultipleValues { get; set; }
        public int ResultPaneCount { get; set; }
        public bool ShowToolTips { get; set; }
        public string SignatureFileName { get; set; }
        public string Theme { get; set; }
    }
}
