/*
 * Carries search results back to the caller, with the type, database and options of the search
 * beside the matching items, one FTIndexItem each. Like the other contracts, it is plain
 * DataMember state with no checks.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.OAL.FullText.DataContracts
{
    [DataContract]
    public class FTSearchResult
    {
        private Guid typeID;
        private Guid databaseID;
        private FTSearchOptions searchOptions;
        /// <summary>
        /// This is null until it is set, so callers cannot count on an empty array when nothing
        /// matched.
        /// </summary>
        private FTIndexItem[] items;

        [DataMember]
        public FTSearchOptions SearchOptions
        {
            get { return searchOptions; }
            set { searchOptions = value; }
        }

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseID; }
            set { databaseID = value; }
        }

        [DataMember]
        public Guid TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }

        [DataMember]
        public FTIndexItem[] Items
        {
            get { return items; }
            set { items = value; }
        }
    }
}
