using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    ///   <para>
    ///     This represents an array of documents filtered 
    ///     in some manner and of a particular type.
    ///     Also returned with it is the type information
    ///     such as the type GUID and name and the
    ///     databaseID (as of this writing it can
    ///     only return documents from a single database.
    ///   </para></summary>
    /// <example>
    /// Example code for getting a list of documents of a certain type from a server:
    /// <code>
    ///    SecurityService.Security service = new DORLERIA.FortisBlue.Client.SecurityService.Security();
    ///    ServerInfo srv = service.ServerInfo("http://localhost/ServerService/Security.asmx");
    ///    ServerService.Server service2 = new DORLERIA.FortisBlue.Client.ServerService.Server();
    ///    service2.Url = srv.ServerURL;
    ///    //Construct XML to filter based on type, the simplest call for document results.
    ///    string sTypeUUID = "{A1E733B8-6491-4FEE-8C2E-D66B86C62F04}";
    ///    string selXML = String.Format("&lt;FortisQuery&gt;&lt;CompareValue selector='FieldID - FieldID' fieldID='{00000000-0000-0000-0000-000000000200}' value='" + UUID +"'/&gt;&lt;/FortisQuery&gt;");
    ///    //call server service with a list type (1) call which returns all documents of a type
    ///    DocumentResults documentResult = service2.GetDocuments(srv.DBIDs[0], new Guid(sTypeUUID), selXML, 1, 1, 100);
    ///    foreach (Document doc in documentResult.Documents)
    ///    {
    ///    	//add document to the tree view list
    ///    	Console.WriteLine("The name of the doc is: " + doc.Name+ "id is:  " + doc.ID.ToString());
    ///    }
    ///  </code><para> This example is truncated.  Information not included in this example include: failover, security setting, and GetServerInfo.</para>
    /// </example>
    [DataContract]
    public class DocumentResults
    {
        private Guid _databaseID;
        private Guid _typeID;
        private string _typeName;
        private Field[] _fields;
        private FieldGroup[] _fieldGroups;
        private Document[] _documents;

        public DocumentResults()
        {
        }

        /// <summary>
        /// This service does the ServerWS to ClientWebservice object conversion
        /// </summary>
        /// <param name="docRes"></param>
        public DocumentResults(Server.DataContracts.DocumentResults docRes)
        {
            // Database, type ID and type name come across unchanged.
            _databaseID = docRes.DatabaseID;
            _typeID = docRes.TypeID;
            _typeName = docRes.TypeName;
            if (docRes.Fields != null && docRes.Fields.Length > 0)
            {
                _fields = new Field[docRes.Fields.Length];
                for (int i = 0; i < docRes.Fields.Length; i++)
                    _fields[i] = new Field(docRes.Fields[i]);
            }
            if (docRes.FieldGroups != null && docRes.FieldGroups.Length > 0)
            {
                _fieldGroups = new FieldGroup[docRes.FieldGroups.Length];
                for (int i = 0; i < docRes.FieldGroups.Length; i++)
                    _fieldGroups[i] = new FieldGroup(docRes.FieldGroups[i]);
            }
            // Each document goes through the full Document conversion, including cache path
            // remapping.
            if (docRes.Documents != null && docRes.Documents.Length > 0)
            {
                _documents = new Document[docRes.Documents.Length];
                for (int i = 0; i < docRes.Documents.Length; i++)
                    _documents[i] = new Document(docRes.Documents[i]);
            }
        }

        [DataMember]
        public Guid DatabaseID
        {
            get { return _databaseID; }
            set { _databaseID = value; }
        }

        [DataMember]
        public Guid TypeID
        {
            set { _typeID = value; }
            get { return _typeID; }
        }

        [DataMember]
        public string TypeName
        {
            set { _typeName = value; }
            get { return _typeName; }
        }

        [DataMember]
        public Field[] Fields
        {
            set { _fields = value; }
            get { return _fields; }
        }

        [DataMember]
        public FieldGroup[] FieldGroups
        {
            set { _fieldGroups = value; }
            get { return _fieldGroups; }
        }

        [DataMember]
        public Document[] Documents
        {
            set { _documents = value; }
            get { return _documents; }
        }
    }
}
