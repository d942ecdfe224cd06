using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Serializable definition of a field; unlike Field, it names its format by FormatID and
    /// FormatName rather than by a mask.
    /// </summary>
    [Serializable]
    public class FieldDefinition
    {
        public bool AttributesOverridden { get; set; }
        public Guid DDID { get; set; }
        public string DataType { get; set; }
        public DBSecurityPolicy[] DatabaseSecurityPolicies { get; set; }
        public string Description { get; set; }
        public Guid FormatID { get; set; }
        public string FormatName { get; set; }
        public Guid ID { get; set; }
        public string InputSource { get; set; }
        public DateTime MaxDate { get; set; }
        public double MaxReal { get; set; }
        public int MaxSize { get; set; }
        public DateTime MinDate { get; set; }
        public double MinReal { get; set; }
        public int MinSize { get; set; }
        public string Name { get; set; }
        public Guid PicklistID { get; set; }
        public string PicklistName { get; set; }
        public int Precision { get; set; }
        public bool QuickFind { get; set; }
        public bool Required { get; set; }
        public int Scale { get; set; }
        public int Size { get; set; }
        /// <summary>
        /// Stays Guid.Empty until set, and nothing here tells that apart from a stored empty ID.
        /// </summary>
        public Guid TransferSourceFieldID { get; set; }
        public bool Unique { get; set; }
        public bool UseMinMax { get; set; }
    }
}
