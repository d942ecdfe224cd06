/*
 * Request contract for running a query limited to one type. It carries a stored query GUID and an
 * inline Query definition, together with prompt values, a sort override, a row window and three
 * flags. FederatedQueryRunByTypeRequest has the same members, with FederatedQuery in place of
 * Query.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	[DataContract]
	public class QueryRunByTypeRequest : RequestBase
	{
		private Guid databaseId;
		private Guid queryId;
		private Query queryDef;
        private QueryPrompts queryPrompts;
		/// <summary>
		/// A single string holds the type, and this contract does not distinguish a name from an
		/// ID.
		/// </summary>
		private string typeNameOrID;
		private string sortOverrideField;
		/// <summary>
		/// These are ints with no range check. Both are 0 when omitted, and the receiver sees that
		/// the same as an explicit zero.
		/// </summary>
		private int startRow;
		private int endRow;
		private bool getCount;
        /// <summary>
        /// The bool members arrive as false when absent, because the serializer runs no constructor
        /// and IsRequired is not set.
        /// </summary>
        private bool skipCheckedOutDocuments;
        private bool getSimpleResults;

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
		public Query QueryDef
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
