/*
 * Names what to search: the database and document type that pick the index, and the search options
 * handed to the engine as they are. FullText.SearchIndex and SearchPageIndex read these three
 * values to build their FullTextEngine.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.OAL.FullText.DataContracts
{
    [DataContract]
    public class FTSearchRequest
    {
        private Guid typeID;
        private Guid databaseID;
        private FTSearchOptions searchOptions;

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
    }
}
