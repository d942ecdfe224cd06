/*
 * Base request contract that names a document by a database GUID and a document GUID.
 * RenderPagesRequest and RenderPagesAndDataGetRequest inherit these two members, and so do their
 * subclasses.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class RenderRequest : RequestBase
    {
        private Guid databaseId;
        private Guid documentId;

        [DataMember]
        public Guid DatabaseId
        {
            get { return databaseId; }
            set { databaseId = value; }
        }
        [DataMember]
        public Guid DocumentId
        {
            get { return documentId; }
            set { documentId = value; }
        }
    }
}
