using System;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// A records-management series with its retention policies.
    /// </summary>
    public class RecordSeries
    {
        public Guid SeriesID;
        public string Name;
        public string Code;
        public DateTime DateCreated;
        public DateTime DateModified;
        public Rowver Timestamp;
        public string Description;
        public RecordSeriesRetention[] Retention;
    }

    /// <summary>
    /// One retention policy of a record series: how long a document stays in it, and whether
    /// moving on needs approval and may delete or purge.
    /// </summary>
    public class RecordSeriesRetention
    {
        public string RetentionPolicy;
        public int PolicyDurationBasis;
        public int PolicyDuration;
        public int PolicyDurationPeriod;
        public bool ApprovalRequired;
        public bool DeletePurgeEnabled;
    }
}
