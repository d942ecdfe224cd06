using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// An unset ImportPageSeperation reads as Single (0), and an unset PageCount reads as 0.
    /// </summary>
    [Serializable]
    public class ImportInfo : CaptureBase
    {
        public bool AddToFTNow { get; set; }
        public BarcodeSeperationSettings BarcodeSeperationSettings { get; set; }
        public Guid CaptureTemplateId { get; set; }
        public bool ConvertToImage { get; set; }
        public string DecryptPassword { get; set; }
        public bool DeleteBlankPage { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Holds untyped values, and nothing here ties them to field types.
        /// </summary>
        public object[] FieldData { get; set; }
        public FieldGroupData[] FieldGroupData { get; set; }
        public ImportPageSeperation ImportPageSeperation { get; set; }
        public string Name { get; set; }
        public int PageCount { get; set; }
    }
}
