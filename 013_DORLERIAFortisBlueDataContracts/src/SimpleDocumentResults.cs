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
    ///    //call server service with a list type (1) call which returns all simple documents of a type
    ///    SimpleDocumentResults documentResult = service2.GetSimpleDocuments(srv.DBIDs[0], new Guid(sTypeUUID), selXML, 1, 1, 100);
    ///    foreach (Document doc in documentResult.Documents)
    ///    {
    ///    	//add document to the tree view list
    ///    	Console.WriteLine("The name of the doc is: " + doc.Name+ "id is:  " + doc.ID.ToString());
    ///    }
    ///  </code><para> This example is truncated.  Information not included in this example include: failover, security setting, and GetServerInfo.</para>
    /// </example>
    [DataContract]
    public class SimpleDocumentResults
    {
        private string _TypeName;
        private Guid _TypeID;
        private SimpleDocument[] _Documents;

        [DataMember]
        public string TypeName
        {
            set { _TypeName = value; }
            get { return _TypeName; }
        }

        /// <summary>
        /// File specific functionality
        /// </summary>
        [DataMember]
        public Guid TypeID
        {
            set { _TypeID = value; }
            get { return _TypeID; }
        }

        [DataMember]
        public SimpleDocument[] Documents
        {
            set { _Documents = value; }
            get { return _Documents; }
        }

        /// <summary>
        /// Needed for serialization when no server record is given.
        /// </summary>
        public SimpleDocumentResults()
        {
        }

        /// <summary>
        /// This service does the ServerWS to ClientWebservice object conversion
        /// into SimpleDocumentResults
        /// </summary>
        /// <param name="docRes"></param>
        public SimpleDocumentResults(Server.DataContracts.DocumentResults docRes)
        {
            this.TypeID = docRes.TypeID;
            this.TypeName = docRes.TypeName;
            // An empty document array leaves Documents null, as with a null one.
            if (docRes.Documents != null && docRes.Documents.Length > 0)
            {
                this.Documents = new SimpleDocument[docRes.Documents.Length];
                for (int i = 0; i < docRes.Documents.Length; i++)
                    this.Documents[i] = new SimpleDocument(docRes.Documents[i]);
            }
        }

    }
}
