/*
 * Request contract to export a stored query's results. It carries database and query GUIDs, prompt
 * values and one boolean export-target flag that is false when omitted.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryExportRequest : RequestBase
    {
        private Guid databaseId;
        private Guid queryId;
        /// <summary>
        /// QueryPrompts stays null when the sender sends none, because this contract does not
        /// substitute an empty set.
        /// </summary>
        private QueryPrompts queryPrompts;
        private bool exportToDocuWare;

         [DataMember]
        public Guid DatabaseId
        {
            get { return databaseId; }
            set { databaseId = value; }
        }
        [DataMember]
        public Guid QueryId
        {
            get { return queryId; }
            set { queryId = value; }
        }
        [DataMember]
        public QueryPrompts QueryPrompts
        {
            get { return queryPrompts; }
            set { queryPrompts = value; }
        }
        [DataMember]
        public bool ExportToDocuWare
        {
            get { return exportToDocuWare; }
            set { exportToDocuWare = value; }
        }
    }
}
