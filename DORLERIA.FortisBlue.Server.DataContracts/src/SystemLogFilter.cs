using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class SystemLogFilter
    {
        public string Category { get; set; }
        /// <summary>
        /// Unset dates are DateTime.MinValue; nothing here checks that StartDate precedes EndDate.
        /// </summary>
        public DateTime EndDate { get; set; }
        public string Keyword { get; set; }
        public string Source { get; set; }
        public DateTime StartDate { get; set; }
    }
}
