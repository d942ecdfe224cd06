using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    ///   <para>
    ///     This contains a partial listing of the document which is used for searches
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
    public class SimpleDocument
    {
        /// <summary>
        /// Holds only the identity, name, page count and checkout owner of a document, for lighter
        /// search results.
        /// </summary>
        private Guid _DatabaseID;
        private Guid _DocumentID;
        private Guid _ID;
        private string _Name;
        private Int32 _PageCount;
        private string _CheckedOutBy;

        /// <summary>
        /// File specific functionality
        /// </summary>
        [DataMember]
        public Guid DatabaseID
        {
            set { _DatabaseID = value; }
            get { return _DatabaseID; }
        }
        [DataMember]
        public Guid DocumentID
        {
            set { _DocumentID = value; }
            get { return _DocumentID; }
        }
        [DataMember]
        public Guid ID
        {
            set { _ID = value; }
            get { return _ID; }
        }

        [DataMember]
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }

        [DataMember]
        public Int32 PageCount
        {
            set { _PageCount = value; }
            get { return _PageCount; }
        }

        [DataMember]
        public string CheckedOutBy
        {
            set { _CheckedOutBy = value; }
            get { return _CheckedOutBy; }
        }

        /// <summary>
        /// instantiate object
        /// </summary>
        /// <param name="doc"></param>
        public SimpleDocument(Server.DataContracts.Document doc)
        {
            this.DatabaseID = doc.DatabaseID;
            this.DocumentID = doc.DocumentID;
            this.ID = doc.ID;
            this.Name = doc.Name;
            this.PageCount = doc.PageCount;
            this.CheckedOutBy = doc.CheckedOutBy;
        }
    }
}
