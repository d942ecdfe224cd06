using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DatabaseLookupAction
    {
        public Guid[] FieldIDs { get; set; }
        /// <summary>
        /// MultiRecordOption defaults to its zero member when not set.
        /// </summary>
        public MultiRecordOption LookupOption { get; set; }
    }
}
