/*
 * Request contract with a TypeNames array in place of the single type string on
 * QueryRunByTypeRequest. Otherwise it shares that class's query GUID, inline Query, prompts, sort
 * override, row window and count flag, but it has neither the skip-checked-out flag nor the
 * simple-results flag.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	[DataContract]
	public class QueryGetTypesResultCountRequest : RequestBase
	{
		private Guid databaseId;
		private Guid queryId;
		private Query queryDef;
        private QueryPrompts queryPrompts;
        /// <summary>
        /// The array may arrive null or empty, since nothing in this contract requires at least one
        /// name.
        /// </summary>
        private string[] typeNames;
		private string sortOverrideField;
		/// <summary>
		/// The row bounds are ints, with no check that StartRow is at most EndRow.
		/// </summary>
		private int startRow;
		private int endRow;
		private bool getCount;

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
        public string[] TypeNames
        {
            get { return typeNames; }
            set { typeNames = value; }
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
	}
}
