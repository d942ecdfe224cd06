using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// DateCheckedOut stays DateTime.MinValue and CheckedOutBy stays null until set.
    /// </summary>
    [Serializable]
    public class NonElectronicDocs
    {
        public string CheckedOutBy { get; set; }
        public string Custody { get; set; }
        public DateTime DateCheckedOut { get; set; }
        public string MediaDescription { get; set; }
        public string MediaType { get; set; }
        public int PrimaryKey { get; set; }
        public string RecordLocation { get; set; }
        public Guid VersionID { get; set; }
    }
}
