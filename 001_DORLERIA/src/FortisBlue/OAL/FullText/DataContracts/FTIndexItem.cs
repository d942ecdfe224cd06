/*
 * Carries one full-text search hit across a serialization boundary: the database, type, version
 * and page file IDs it came from, how many times it matched, the matching text and where each
 * match sits. It holds no logic, since each DataMember property just reads or writes its private
 * field, and FTSearchResult returns an array of these.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.OAL.FullText.DataContracts
{
    [DataContract]
    public class FTIndexItem
    {
        private string indexItemName;
        private Guid databaseID;
        private Guid typeID;
        private Guid versionID;
        private Guid pageFileID;

        /// <summary>
        /// Whoever fills the result sets this, and nothing here ties it to the lengths of
        /// MatchingText or Offsets.
        /// </summary>
        private int hitCount;
        private String[] matchingText;
        private FTOffsets[] offsets;

        [DataMember]
        public string IndexItemName
        {
            get { return indexItemName; }
            set { indexItemName = value; }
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
        public Guid VersionID
        {
            get { return versionID; }
            set { versionID = value; }
        }

        [DataMember]
        public Guid PageFileID
        {
            get { return pageFileID; }
            set { pageFileID = value; }
        }

        [DataMember]
        public int HitCount
        {
            get { return hitCount; }
            set { hitCount = value; }
        }

        [DataMember]
        public String[] MatchingText
        {
            get { return matchingText; }
            set { matchingText = value; }
        }

        [DataMember]
        public FTOffsets[] Offsets
        {
            get { return offsets; }
            set { offsets = value; }
        }
    }
}
