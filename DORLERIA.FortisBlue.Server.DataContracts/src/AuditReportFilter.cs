using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class AuditReportFilter
    {
        public string DatabaseName { get; set; }
        public string DocumentID { get; set; }
        /// <summary>
        /// DateTime defaults to DateTime.MinValue, so an unset StartDate or EndDate reads as that
        /// value, not as absent.
        /// </summary>
        public DateTime EndDate { get; set; }
        public string EventGroupName { get; set; }
        public string EventName { get; set; }
        public string FieldData { get; set; }
        public string Name { get; set; }
        public bool SearchArchive { get; set; }
        public DateTime StartDate { get; set; }
        public string UserName { get; set; }
    }
}
