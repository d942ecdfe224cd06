using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Several settings appear twice under different names or types, such as OcrLanguage and
    /// OCRLanguage, HighlightHits and HitHighlight, PromptOnExit and PromptOnExitApp, and
    /// ResultPaneCount and InterfaceResultPaneCount. Each is a separate property, so setting one
    /// leaves the other unchanged.
    /// </summary>
    [Serializable]
    public class UserPreferences
    {
        public bool DisableSilverlightPrinting { get; set; }
        public short DocumentInitialSize { get; set; }
        public short DocumentThumbnailSize { get; set; }
        public bool EnableResultMouseover { get; set; }
        public bool EnterSaveOnLastField { get; set; }
        /// <summary>
        /// Each GridColumnOrder_ value is set independently; nothing here keeps them unique or
        /// contiguous.
        /// </summary>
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
        /// <summary>
        /// Option fields like this are shorts with no enum, so valid values are not enforced here.
        /// </summary>
        public short OpenDocInTabOrWindow { get; set; }
        public short PageDocumentBy { get; set; }
        public bool PinNavigationPanel { get; set; }
        public bool PromptOnExit { get; set; }
        public bool QueryMultipleValues { get; set; }
        public int ResultPaneCount { get; set; }
        public bool ShowToolTips { get; set; }
        public string SignatureFileName { get; set; }
        public string Theme { get; set; }
        public bool AutoSave { get; set; }
        public short BarType { get; set; }
        public Guid DatabaseID { get; set; }
        public short DefaultQueryOption { get; set; }
        public bool EmailAnnotations { get; set; }
        public short EmailContains { get; set; }
        public short EmailFormat { get; set; }
        public short EmailIndexDataFormat { get; set; }
        public short EmailNamingConvention { get; set; }
        public bool EmailRedactions { get; set; }
        public short FolderVersion { get; set; }
        public bool HitHighlight { get; set; }
        public int InterfaceLimitSearchTimeValue { get; set; }
        public int InterfaceResultPaneCount { get; set; }
        public bool LimitSearchTime { get; set; }
        public short MoveErrorOption { get; set; }
        public bool MoveUndoErrorSetting { get; set; }
        /// <summary>
        /// A short here, while OcrLanguage above is a string; neither is converted into the other.
        /// </summary>
        public short OCRLanguage { get; set; }
        public int OCRResultFormat { get; set; }
        public short OCRType { get; set; }
        public bool OpenEachDocumentInNewWindow { get; set; }
        public bool PerformFullPageOCR { get; set; }
        /// <summary>
        /// PrimaryKey is an int, separate from the Guid UserID and DatabaseID keys.
        /// </summary>
        public int PrimaryKey { get; set; }
        public short PrintFormat { get; set; }
        public bool PrintIndexDataAsCoverSheet { get; set; }
        public bool PromptOnExitApp { get; set; }
        public Guid QueryID { get; set; }
        public bool ReUseExistingDocumentIfOpen { get; set; }
        public bool RetainIndexDataAfterSave { get; set; }
        public int SaveDocumentEditOption { get; set; }
        public bool SaveUndoErrorSetting { get; set; }
        public int ScanAutoAcceptValue { get; set; }
        public int ScanBarCodeOption { get; set; }
        public int ScanBlankPageThresholdValue { get; set; }
        public bool ScanDisplayTwainSettings { get; set; }
        public bool ScanPreviewAuto { get; set; }
        public short UndoErrorOption { get; set; }
        public bool UseDictionary { get; set; }
        public bool UseEnterToSaveOnLasteField { get; set; }
        public Guid UserID { get; set; }
        public string UserName { get; set; }
        public string WorkingFolder { get; set; }
    }
}
