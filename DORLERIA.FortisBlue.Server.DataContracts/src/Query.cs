/*
 * A stored query: a Base object under a parent folder, with its result types, federation and
 * stop-on-error flags, and task schedule.
 */
using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class Query : Base
    {
        public bool IsFederated { get; set; }
        public string Location { get; set; }
        public Guid ParentFolderID { get; set; }
        public QueryType[] ResultTypes { get; set; }
        public bool StopOnError { get; set; }
        public TaskSchedule TaskSchedule { get; set; }
    }
}
