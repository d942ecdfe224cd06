using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Plain serializable holder; nothing here checks MinSize against MaxSize, MinReal against
    /// MaxReal or MinDate against MaxDate.
    /// </summary>
    [Serializable]
    public class Field
    {
        public string DataType { get; set; }
        public string FormatDescription { get; set; }
        public string FormatMask { get; set; }
        public Guid ID { get; set; }
        public string InputSource { get; set; }
        /// <summary>
        /// An unset date stays DateTime.MinValue and an unset ID stays Guid.Empty, which look the
        /// same as stored values.
        /// </summary>
        public DateTime MaxDate { get; set; }
        public double MaxReal { get; set; }
        public int MaxSize { get; set; }
        public DateTime MinDate { get; set; }
        public double MinReal { get; set; }
        public int MinSize { get; set; }
        public string Name { get; set; }
        public Guid PicklistID { get; set; }
        public int Precision { get; set; }
        public bool ReadOnly { get; set; }
        public bool Required { get; set; }
        public int Scale { get; set; }
        public bool SetPermission { get; set; }
        public int Size { get; set; }
        public bool Unique { get; set; }
        public bool UseMinMax { get; set; }
    }
}
