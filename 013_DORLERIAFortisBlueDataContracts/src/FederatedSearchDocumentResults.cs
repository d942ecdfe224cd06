/*
 * Groups the federated search hits from one repository with that repository's ID, name and type as
 * a serializable data contract. Its only constructor takes no arguments, so callers fill it
 * through the setters, and Documents stays null until it is assigned.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class FederatedSearchDocumentResults
    {
        Guid repositoryID;
        string repositoryName;
        string repositoryType;
        int resultCount;
        FederatedSearchDocumentResult[] documents;

        [DataMember]
	    public FederatedSearchDocumentResult[] Documents
	    {
            get { return documents; }
            set { documents = value; }
	    }
        [DataMember]
        public Guid RepositoryID
        {
            get { return repositoryID; }
            set { repositoryID = value; }
        }
        [DataMember]
        public string RepositoryName
        {
            get { return repositoryName; }
            set { repositoryName = value; }
        }
        [DataMember]
        public string RepositoryType
        {
            get { return repositoryType; }
            set { repositoryType = value; }
        }
        /// <summary>
        /// ResultCount is stored separately and is never derived from or checked against the length
        /// of Documents.
        /// </summary>
        [DataMember]
        public int ResultCount
        {
            get { return resultCount; }
            set { resultCount = value; }
        }

        public FederatedSearchDocumentResults()
        {
        }
    }
}
