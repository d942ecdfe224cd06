using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Represents a basic FortisType.
    /// </summary>
    /// <example>
    /// Example code for getting Type definition and using it:
    /// <code>
    ///    SecurityService.Security service = new DORLERIA.FortisBlue.Client.SecurityService.Security();
    ///    ServerInfo srv = service.ServerInfo("http://localhost/ServerService/Security.asmx");
    ///    ServerService.Server service2 = new DORLERIA.FortisBlue.Client.ServerService.Server();
    ///    service2.Url = srv.ServerURL;
    ///	DBFortisType type = service2.GetType(targetDBID, new Guid("ABC"));
    ///		Console.WriteLine("The Field Count is:  " + type.Types.Length);
    /// 	Console.WriteLine("TThe Type with ID: " + type.Types[0].TypeID + " had DBID: " + type.TypeDatabaseID);
    ///  </code><para> This example is truncated.  Information not included in this example include: failover, security setting, and GetServerInfo.</para></example>
    [DataContract]
    public class FortisType
    {
        private Guid _typeID;
        private string _typeName;
        private bool _fullText;
        private Field[] _fields;
        private FieldGroup[] _fieldGroups;
        private RelatedDocumentDefinition[] _relatedDocumentDefinitions;
        private CaptureTemplate[] _captureTemplates;
        private DatabaseLookupDefinition _databaseLookupDefinition;

        public FortisType()
        {
        }

        /// <summary>
        /// This service does the ServerWS to ClientWebservice object conversion to a Fortis Type.
        /// </summary>
        /// <param name="fortisType"></param>
        public FortisType(Server.DataContracts.Type fortisType)
        {
            this._typeID = fortisType.ID;
            this._typeName = fortisType.Name;
            this._fullText = fortisType.HasFullTextSystemField;
            if (fortisType.Fields != null && fortisType.Fields.Length > 0)
            {
                this._fields = new Field[fortisType.Fields.Length];
                for (int i = 0; i < fortisType.Fields.Length; i++)
                    this._fields[i] = new Field(fortisType.Fields[i]);
            }
            if (fortisType.FieldGroups != null && fortisType.FieldGroups.Length > 0)
            {
                this._fieldGroups = new FieldGroup[fortisType.FieldGroups.Length];
                for (int i = 0; i < fortisType.FieldGroups.Length; i++)
                    this._fieldGroups[i] = new FieldGroup(fortisType.FieldGroups[i]);
            }
            if (fortisType.RelatedDocumentDefinitions != null && fortisType.RelatedDocumentDefinitions.Length > 0)
            {
                this._relatedDocumentDefinitions = new RelatedDocumentDefinition[fortisType.RelatedDocumentDefinitions.Length];
                for (int i = 0; i < fortisType.RelatedDocumentDefinitions.Length; i++)
                    this._relatedDocumentDefinitions[i] = new RelatedDocumentDefinition(fortisType.RelatedDocumentDefinitions[i]);
            }

            // The lookup definition is rebuilt with the same field ID array reference and options,
            // or left null.
            this._databaseLookupDefinition= fortisType.DatabaseLookupDefinition==null ? null : new DatabaseLookupDefinition { DatabaseLookupFields = fortisType.DatabaseLookupDefinition.DatabaseLookupFields, SearchOptions = (DatabaseLookupOptions)fortisType.DatabaseLookupDefinition.SearchOptions };
        }

        /// <summary>
        /// Gets and sets a Guid for the type.
        /// </summary>
        [DataMember]
        public Guid TypeID
        {
            set { _typeID = value; }
            get { return _typeID; }
        }

        /// <summary>
        /// Gets and sets a type name.
        /// </summary>
        [DataMember]
        public string TypeName
        {
            set { _typeName = value; }
            get { return _typeName; }
        }

        /// <summary>
        /// Gets and sets a collection of field information.
        /// </summary>
        [DataMember]
        public Field[] Fields
        {
            set { _fields = value; }
            get { return _fields; }
        }

        /// <summary>
        /// Gets and sets whether or not the FortisType has a fulltext system field.
        /// </summary>
        [DataMember]
        public bool FullText
        {
            set { _fullText = value; }
            get { return _fullText; }
        }

        /// <summary>
        /// Gets and sets a collection of field group information.
        /// </summary>
        [DataMember]
        public FieldGroup[] FieldGroups
        {
            set { _fieldGroups = value; }
            get { return _fieldGroups; }
        }

        /// <summary>
        /// Gets and sets a collection of related document definition information.
        /// </summary>
        [DataMember]
        public RelatedDocumentDefinition[] RelatedDocumentDefinitions
        {
            set { _relatedDocumentDefinitions = value; }
            get { return _relatedDocumentDefinitions; }
        }

        [DataMember]
        public CaptureTemplate[] CaptureTemplates
        {
            set { _captureTemplates = value; }
            get { return _captureTemplates; }
        }

        [DataMember]
        public DatabaseLookupDefinition DatabaseLookupDefinition
        {
            set { _databaseLookupDefinition = value; }
            get { return _databaseLookupDefinition; }
        }
    }
}
