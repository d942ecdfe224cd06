/*
 * Request contract that carries both a stored query GUID and an inline FederatedQuery definition,
 * along with prompt values, a type string, a sort override, a row window and three flags. It
 * matches QueryRunByTypeRequest member for member, except that QueryDef is a FederatedQuery rather
 * than a Query.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class FederatedQueryRunByTypeRequest : RequestBase
    {
        private Guid databaseId;
        private Guid queryId;
        private FederatedQuery queryDef;
        private QueryPrompts queryPrompts;
        private string typeNameOrID;
        private string sortOverrideField;
        /// <summary>
        /// StartRow and EndRow are plain ints set without any range check. When they are omitted on
        /// the wire, both arrive as 0.
        /// </summary>
        private int startRow;
        private int endRow;
        /// <summary>
        /// The three flags arrive as false when they are absent from the message. The serializer
        /// runs no constructor, so nothing sets any other default.
        /// </summary>
        private bool getCount;
        private bool skipCheckedOutDocuments;
        private bool getSimpleResults;

        /// <summary>
        /// Without an Order setting, wire order is sorted by member name rather than by
        /// declaration, so reordering these properties does not change the message.
        /// </summary>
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
        public FederatedQuery QueryDef
        {
            get { return queryDef; }
            set { queryDef = value; }
        }
        [DataMember]
        public QueryPrompts QueryPrompts
        {
            get { return queryPrompts; }
            set { queryPrompts = value; }
        }
        [DataMember]
        public string TypeNameOrID
        {
            get { return typeNameOrID; }
            set { typeNameOrID = value; }
        }
        [DataMember]
        public string SortOverrideField
        {
            get { return sortOverrideField; }
            set { sortOverrideField = value; }
        }
        [DataMember]
        public int StartRow
        {
            get { return startRow; }
            set { startRow = value; }
        }
        [DataMember]
        public int EndRow
        {
            get { return endRow; }
            set { endRow = value; }
        }
        [DataMember]
        public bool GetCount
        {
            get { return getCount; }
            set { getCount = value; }
        }
        [DataMember]
        public bool SkipCheckedOutDocuments
        {
            get { return skipCheckedOutDocuments; }
            set { skipCheckedOutDocuments = value; }
        }
        [DataMember]
        public bool GetSimpleResults
        {
            get { return getSimpleResults; }
            set { getSimpleResults = value; }
        }
    }
}
