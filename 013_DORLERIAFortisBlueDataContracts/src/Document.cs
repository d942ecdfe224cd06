using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	/// <summary>
	///   <para>
	///     This contains only the document attributes
	///     document usage information while the 
	///     rendition info contains information about
	///     all of the files associated with this
	///     documents version  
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
    ///  </code>
    ///  <para> This example is truncated.  Information not included in this example include: failover, security setting, and GetServerInfo.</para>
    /// </example>
	[DataContract] 
	public class Document : TypedObjectBase
	{
		private Guid _documentID; 
		private Guid _folderID;
		private Guid _databaseID;
		private bool _master;
		private string _version;
		private Int32 _pageCount;
		private string _checkedOutBy;
		private RenditionInfo _renderedImages;
		private FileInfo[] _fileInfo;
        private HitResults hits;
        private string _location;
        private string _repositoryType;
  
		public Document()
		{
		}

		/// <summary>
		/// Field values come across from the server record; dates are turned into strings with the
		/// current culture's format.
		/// </summary>
		public Document(Server.DataContracts.Document doc)
		{
			ID = doc.ID;
			Name = doc.Name;
			Description = doc.Description;
			DateCreated = doc.DateCreated.ToString();
			DateModified = doc.DateModified.ToString();
			// DateDeleted is set only for deleted documents; otherwise it keeps its default.
			if(doc.MarkedAsDeleted)
				DateDeleted = doc.DateDeleted.ToString();
			MarkedAsDeleted = doc.MarkedAsDeleted;
			SecurityPolicyID = doc.SecurityPolicyID;
			SecurityPolicyName = doc.SecurityPolicyName;
			Timestamp = doc.Timestamp;
			// Permissions are wrapped only when present, leaving UsersEffPerms unset otherwise.
			if(doc.UsersEffPerms!=null)
				UsersEffPerms = new Permissions(doc.UsersEffPerms);
			// Field data and field group data are passed through without conversion.
			ObjFieldData = doc.FieldData;
			ObjFieldGroupData = doc.FieldGroupData;
			_documentID = doc.DocumentID;
			_folderID = doc.FolderID;
			_databaseID = doc.DatabaseID;
			_master = doc.Master;
			_version = doc.Version;
			_pageCount = doc.PageCount;
			_checkedOutBy = doc.CheckedOutBy;
            _location = doc.Location;
            _repositoryType = doc.RepositoryType;

			// A null rendition stays null; otherwise the constructor applies the configured cache
			// path remapping.
			if (doc.RenderedImages != null)
				_renderedImages = new RenditionInfo(doc.RenderedImages);

			// An empty file array is treated like null, so FileInfo is null rather than a
			// zero-length array.
			if (doc.Fileinfo != null && doc.Fileinfo.Length > 0)
			{
				_fileInfo = new FileInfo[doc.Fileinfo.Length];
				for(int i =0; i< doc.Fileinfo.Length; i++)
					_fileInfo[i] = new FileInfo(doc.Fileinfo[i]);
			}

            // Hits stay null when the server returned no search hits.
            if (doc.Hits != null)
				hits = new HitResults(doc.Hits);
		}
        /// <summary>
        /// repository type
        /// </summary>
        [DataMember]
        public string RepositoryType
        {
            set { _repositoryType = value; }
            get { return _repositoryType; }
        }
		/// <summary>
		/// File specific functionality
		/// </summary>
		[DataMember]
		public Guid DocumentID 
		{
			set{_documentID = value;}
			get{return _documentID;}
		}
		[DataMember]
		public Guid DatabaseID 
		{
			set{_databaseID = value;}
			get{return _databaseID;}
		}
		[DataMember]
		public Guid FolderID 
		{
			set{_folderID = value;}
			get{return _folderID;}
		}
		[DataMember]
		public bool Master 
		{
			set{_master = value;}
			get{return _master;}
		}

		[DataMember]
		public string Version 
		{
			set{_version = value;}
			get{return _version;}
		}

		[DataMember] 
		public Int32 PageCount 
		{
			set{_pageCount = value;}
			get{return _pageCount;}
		}

		[DataMember]
		public string CheckedOutBy 
		{
			set{_checkedOutBy = value;}
			get{return _checkedOutBy;}
		}

		[DataMember]
		public RenditionInfo RenderedImages 
		{
			set{_renderedImages = value;}
			get{return _renderedImages;}
		}

		[DataMember]
		public FileInfo[] FileInfo 
		{
			set{_fileInfo = value;}
			get{return _fileInfo;}
		}
        /// <summary>
        /// a collection of pages that have full text hits
        /// </summary>
        [DataMember]
        public HitResults Hits
        {
            set { hits = value; }
            get { return hits; }
        }
        /// <summary>
        /// location
        /// </summary>
        [DataMember]
        public string Location
        {
            set { _location = value; }
            get { return _location; }
        }
    }
}
