/*
 * Carries one document hit from a federated search as a serializable data contract for the client.
 * The constructor copies each of its six values from the server-side contract, and each value is
 * exposed through a plain get/set data member property.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class FederatedSearchDocumentResult
    {
        Guid documentVersionID;
        Guid typeID;
        string name;
        string dateCreated;
        string dateModified;
        string location;

        /// <summary>
        /// Copies each value straight across with no conversion, so the dates stay strings as the
        /// server object holds them. Passing null throws on the first member access.
        /// </summary>
        public FederatedSearchDocumentResult(Server.DataContracts.FederatedSearchDocumentResult res)
        {
            documentVersionID = res.DocumentVersionID;
            typeID = res.TypeID;
            name = res.Name;
            dateCreated = res.DateCreated;
            dateModified = res.DateModified;
            location = res.Location;
        }

        /// <summary>
        /// Sets every Guid to Guid.Empty and every string to an empty string rather than null, so a
        /// result built here can be read without null checks.
        /// </summary>
        public FederatedSearchDocumentResult()
        {
            documentVersionID = Guid.Empty;
            typeID = Guid.Empty;
            name = "";
            dateCreated = "";
            dateModified = "";
            location = "";
        }

        [DataMember]
        public Guid DocumentVersionID
        {
            get { return documentVersionID; }
            set { documentVersionID = value; }
        }
        [DataMember]
        public Guid TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }
        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        [DataMember]
        public string DateCreated
        {
            get { return dateCreated; }
            set { dateCreated = value; }
        }
        [DataMember]
        public string DateModified
        {
            get { return dateModified; }
            set { dateModified = value; }
        }
        [DataMember]
        public string Location
        {
            get { return location; }
            set { location = value; }
        }
    }
}
