using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DataField
    {
        /// <summary>
        /// These names are lower camel case. Renaming one changes its backing field name and so
        /// changes the serialized form.
        /// </summary>
        public Guid fieldID { get; set; }
        public Guid pickListID { get; set; }
        public bool picklistID_IsNested { get; set; }
        public string dataType { get; set; }
        public string fieldName { get; set; }
        public bool hidden { get; set; }
        public string inputFormat { get; set; }
        public bool isPrimary { get; set; }
        public DateTime maxDate { get; set; }
        public double maxReal { get; set; }
        public int maxSize { get; set; }
        public DateTime minDate { get; set; }
        public double minReal { get; set; }
        public int minSize { get; set; }
        public string outputFormat { get; set; }
        public int precision { get; set; }
        public bool readOnly { get; set; }
        public int scale { get; set; }
        public int size { get; set; }
        public bool useMinMax { get; set; }
    }
}
