/*
 * Request contract that names a document by a database GUID and a document GUID.
 * TestDocumentExistsRequest inherits it unchanged, so both share these two wire members.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
  [DataContract]
  public class DocumentGetPropertiesRequest : RequestBase
  {
    private Guid databaseId;
    private Guid documentId;

    [DataMember]
    public Guid DatabaseID
    {
      get { return databaseId; }
      set { databaseId = value; }
    }

    [DataMember]
    public Guid DocumentID
    {
      get { return documentId; }
      set { documentId = value; }
    }
  }
}
