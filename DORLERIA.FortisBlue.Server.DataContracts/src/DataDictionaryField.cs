using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DataDictionaryField : Base
    {
        public string DataType { get; set; }
        public Guid FormatID { get; set; }
        public string FormatName { get; set; }
        public string InputSource { get; set; }
        public DateTime MaxDate { get; set; }
        public double MaxReal { get; set; }
        public int MaxSize { get; set; }
        public DateTime MinDate { get; set; }
        public double MinReal { get; set; }
        public int MinSize { get; set; }
        public Guid PicklistID { get; set; }
        public string PicklistName { get; set; }
        public int Precision { get; set; }
        public int Scale { get; set; }
        public int Size { get; set; }
        /// <summary>
        /// The Min and Max properties default to zero or DateTime.MinValue when unset. UseMinMax is
        /// a separate flag beside them.
        /// </summary>
        public bool UseMinMax { get; set; }
    }
}
