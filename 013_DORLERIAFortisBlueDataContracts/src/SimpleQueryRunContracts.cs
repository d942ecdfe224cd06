/*
 * Shapes for running and saving simple queries. SimpleQueryRunRequest gives the database, document
 * type and search folder by Guid, a full-text string, an array of SimpleQueryCriteria and a
 * subfolder flag, and SimpleQueryRunResponse holds an array of DocumentResults.
 * SimpleQueryRunByTypeRequest repeats those fields without inheriting them, and adds a sort
 * override, a row window, a count flag and two export flags; its response holds one
 * DocumentResults, a long count and a RenditionInfo. SimpleQuerySaveRequest extends the run
 * request with a parent folder, a name and a security policy, and its response returns the saved
 * Query.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    //SimpleQuery Run
    [DataContract]
    public class SimpleQueryRunRequest : RequestBase
    {
        private Guid databaseId;
        private Guid typeId;
        private Guid searchFolderID;
        private string fullTextCriteria;
        private SimpleQueryCriteria[] searchCriteria;
        private bool searchSubFolders;

        /// <summary>
        /// Serialized as DatabaseId with a lowercase d, unlike the DatabaseID members of the
        /// document requests; element names are case-sensitive, so the two spellings are not
        /// interchangeable.
        /// </summary>
        [DataMember]
        public Guid DatabaseId
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }

        [DataMember]
        public Guid SearchFolderId
        {
            get { return searchFolderID; }
            set { searchFolderID = value; }
        }

        [DataMember]
        public string FullTextCriteria
        {
            get { return fullTextCriteria; }
            set { fullTextCriteria = value; }
        }

        /// <summary>
        /// The property shares its name with its element type, which C# allows; inside this class
        /// the bare name SimpleQueryCriteria is resolved by context to either the type or the
        /// property.
        /// </summary>
        [DataMember]
        public SimpleQueryCriteria[] SimpleQueryCriteria
        {
            get { return searchCriteria; }
            set { searchCriteria = value; }
        }

        [DataMember]
        public bool SearchSubFolders
        {
            get { return searchSubFolders; }
            set { searchSubFolders = value; }
        }
    }

    /// <summary>
    /// Copies each member of SimpleQueryRunRequest instead of deriving from it, so a member added
    /// to one request does not appear in the other.
    /// </summary>
    [DataContract]
    public class SimpleQueryRunByTypeRequest : RequestBase
    {
        private Guid databaseId;
        private Guid typeId;
        private Guid searchFolderID;
        private string sortOverrideField;
        private string fullTextCriteria;
        private SimpleQueryCriteria[] searchCriteria;
        private bool searchSubFolders;
        /// <summary>
        /// StartRow and EndRow both default to 0 when absent; nothing here keeps EndRow at or above
        /// StartRow.
        /// </summary>
        private int startRow;
        private int endRow;
        private bool getCount;
        private bool exportToExcel;
        private bool exportToDocuWare;

        /// <summary>
        /// The export flags default to false. These properties are declared ahead of the others,
        /// but DataContractSerializer orders members without an explicit Order alphabetically, so
        /// source order does not affect the wire.
        /// </summary>
        [DataMember]
        public bool ExportToExcel
        {
            get { return exportToExcel; }
            set { exportToExcel = value; }
        }

        [DataMember]
        public bool ExportToDocuWare
        {
            get { return exportToDocuWare; }
            set { exportToDocuWare = value; }
        }

        [DataMember]
        public Guid DatabaseId
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }

        [DataMember]
        public Guid SearchFolderId
        {
            get { return searchFolderID; }
            set { searchFolderID = value; }
        }

        [DataMember]
        public string SortOverrideField
        {
            get { return sortOverrideField; }
            set { sortOverrideField = value; }
        }

        [DataMember]
        public string FullTextCriteria
        {
            get { return fullTextCriteria; }
            set { fullTextCriteria = value; }
        }

        [DataMember]
        public SimpleQueryCriteria[] SimpleQueryCriteria
        {
            get { return searchCriteria; }
            set { searchCriteria = value; }
        }

        [DataMember]
        public bool SearchSubFolders
        {
            get { return searchSubFolders; }
            set { searchSubFolders = value; }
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

    /// <summary>
    /// Inherits every run-request member, so a saved query carries the same criteria it would run
    /// with; the serializer writes the inherited members before these three.
    /// </summary>
    [DataContract]
    public class SimpleQuerySaveRequest : SimpleQueryRunRequest
    {
        private Guid parentFolderID;
        private string name;
        private Guid securityPolicyID;

        [DataMember]
        public Guid ParentFolderId
        {
            get { return parentFolderID; }
            set { parentFolderID = value; }
        }

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DataMember]
        public Guid SecurityPolicyId
        {
            get { return securityPolicyID; }
            set { securityPolicyID = value; }
        }
    }

    [DataContract]
    public class SimpleQuerySaveResponse : RespondBase
    {
        private Query newQuery;

        public SimpleQuerySaveResponse()
        {
        }

        public SimpleQuerySaveResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public SimpleQuerySaveResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public Query NewQuery
        {
            get { return newQuery; }
            set { newQuery = value; }
        }
    }

    [DataContract]
    public class SimpleQueryRunResponse : RespondBase
    {
        private DocumentResults[] documents;

        public SimpleQueryRunResponse()
        {
        }

        public SimpleQueryRunResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public SimpleQueryRunResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        /// <summary>
        /// Holds an array of DocumentResults, whereas the by-type response holds a single
        /// DocumentResults; the property name matches its type name.
        /// </summary>
        [DataMember]
        public DocumentResults[] DocumentResults
        {
            get { return documents; }
            set { documents = value; }
        }
    }

    [DataContract]
    public class SimpleQueryRunByTypeResponse : RespondBase
    {
        private DocumentResults documents;
        private long count;
        private RenditionInfo renditionInfo;

        public SimpleQueryRunByTypeResponse()
        {
        }

        public SimpleQueryRunByTypeResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public SimpleQueryRunByTypeResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public DocumentResults DocumentResults
        {
            get { return documents; }
            set { documents = value; }
        }

        /// <summary>
        /// A long, so counts above int.MaxValue (2,147,483,647) fit; the value is zero when the
        /// service does not set it.
        /// </summary>
        [DataMember]
        public long Count
        {
            get { return count; }
            set { count = value; }
        }

        /// <summary>
        /// Serialized as OutputRendition, the property name, although the field is renditionInfo.
        /// </summary>
        [DataMember]
        public RenditionInfo OutputRendition
        {
            get { return renditionInfo; }
            set { renditionInfo = value; }
        }
    }
}
