using System.Runtime.Serialization;

namespace FortisBluePrinting.proxyServ
{
    /// <summary>
    /// Response for FieldsGetList.
    /// </summary>
    [DataContract(Name = "FieldsGetListRespond", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class FieldsGetListRespond : FortisBluePrinting.proxyServ.RespondBase
    {
        
        private System.Guid DatabaseIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<FortisBluePrinting.proxyServ.Field> FieldsField;

        private System.Guid TypeIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseId
        {
            get
            {
                return this.DatabaseIdField;
            }
            set
            {
                if ((this.DatabaseIdField.Equals(value) != true))
                {
                    this.DatabaseIdField = value;
                    this.RaisePropertyChanged("DatabaseId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<FortisBluePrinting.proxyServ.Field> Fields
        {
            get
            {
                return this.FieldsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FieldsField, value) != true))
                {
                    this.FieldsField = value;
                    this.RaisePropertyChanged("Fields");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid TypeId
        {
            get
            {
                return this.TypeIdField;
            }
            set
            {
                if ((this.TypeIdField.Equals(value) != true))
                {
                    this.TypeIdField = value;
                    this.RaisePropertyChanged("TypeId");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="QueryPromptsGetRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class QueryPromptsGetRespond : FortisBluePrinting.proxyServ.RespondBase
    {
        
        private FortisBluePrinting.proxyServ.QueryPrompts QueryPromptsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FortisBluePrinting.proxyServ.QueryPrompts QueryPrompts
        {
            get
            {
                return this.QueryPromptsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.QueryPromptsField, value) != true))
                {
                    this.QueryPromptsField = value;
                    this.RaisePropertyChanged("QueryPrompts");
                }
            }
        }
    }

    /// <summary>
    /// The response for the QueryRunRequest operation.
    /// </summary>
    [DataContract(Name = "QueryRunResponse", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class QueryRunResponse : FortisBluePrinting.proxyServ.RespondBase
    {
        
        private System.Collections.ObjectModel.ObservableCollection<FortisBluePrinting.proxyServ.DocumentResults> DocumentResultsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<FortisBluePrinting.proxyServ.DocumentResults> DocumentResults
        {
            get
            {
                return this.DocumentResultsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DocumentResultsField, value) != true))
                {
                    this.DocumentResultsField = value;
                    this.RaisePropertyChanged("DocumentResults");
                }
            }
        }
    }


    [System.Runtime.Serialization.DataContractAttribute(Name="AdhocRenderResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class AdhocRenderResponse : FortisBluePrinting.proxyServ.RespondBase
    {
        
        private FortisBluePrinting.proxyServ.RenditionInfo RenderInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FortisBluePrinting.proxyServ.RenditionInfo RenderInfo
        {
            get
            {
                return this.RenderInfoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RenderInfoField, value) != true))
                {
                    this.RenderInfoField = value;
                    this.RaisePropertyChanged("RenderInfo");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="UserPreferencesGetRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class UserPreferencesGetRespond : FortisBluePrinting.proxyServ.RespondBase
    {
        
        private FortisBluePrinting.proxyServ.UserPreferences UserPreferencesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FortisBluePrinting.proxyServ.UserPreferences UserPreferences
        {
            get
            {
                return this.UserPreferencesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UserPreferencesField, value) != true))
                {
                    this.UserPreferencesField = value;
                    this.RaisePropertyChanged("UserPreferences");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="UserPreferencesSetRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class UserPreferencesSetRespond : FortisBluePrinting.proxyServ.RespondBase
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TypesGetListResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class TypesGetListResponse : FortisBluePrinting.proxyServ.RespondBase
    {
        
        private System.Guid DatabaseIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<FortisBluePrinting.proxyServ.SimpleType> TypesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseId
        {
            get
            {
                return this.DatabaseIdField;
            }
            set
            {
                if ((this.DatabaseIdField.Equals(value) != true))
                {
                    this.DatabaseIdField = value;
                    this.RaisePropertyChanged("DatabaseId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<FortisBluePrinting.proxyServ.SimpleType> Types
        {
            get
            {
                return this.TypesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TypesField, value) != true))
                {
                    this.TypesField = value;
                    this.RaisePropertyChanged("Types");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="RequestBase", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderPurgeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentDeletePageRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentMergeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetFolderOrInboxListByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryGetTypesListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryRunByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryFTReindexRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SimpleQueryRunByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PickListGetListWithDataRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxesGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryGetTypesAndPromptsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentPurgeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentFullTextIndexRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentOCRZoneRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentFullPageOCRRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentDuplicateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImportRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderFTReindexRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OutputDocumentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailDocumentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RedactDocumentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentPropertiesUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TypesGetDefinitionRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TypesPicklistGetDefinitionRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetFolderOrInboxTypesListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetSharePointFolderTypesListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetSharePointFolderListByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemRoleCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FARoleDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SecurityPoliciesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SimpleQueryRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SimpleQuerySaveRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UploadRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenderRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenderPagesAndDataGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AnnotationsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharepointRenderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FBSPWebPartRenderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AnnotationsUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetPropertiesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PickListValidateDataRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryPurgeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TypeGetInfoRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserFeatureAccessGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemFARolesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseFARolesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemRoleGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseRoleGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseRoleUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseRoleCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemRoleUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PickListItemGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FieldsGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryPromptsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdhocRenderRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserPreferencesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserPreferencesSetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TypesGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessGetQueriesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessRunAllRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuthenticateUserRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointDocumentGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FederatedSearchRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BatchImportTaskCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BatchImportTaskDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BatchImportTaskGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BatchImportTaskGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BatchImportTaskUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BatchImportTaskRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImportDataAndDocsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentCopyRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderCopyRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentMoveRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CaptureTemplateCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CaptureTemplateUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CaptureTemplateDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CaptureTemplateGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CaptureTemplateGetByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CaptureTemplateGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CaptureTemplateRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentChangeTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentInsertPageRequest))]
    public class RequestBase : RequestRespondBase
    {
    }

    [DataContractAttribute(Name = "ProcessUpdateRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ProcessUpdateRequest : RequestBase
    {

        private System.Guid DatabaseIDField;

        private FortisBluePrinting.proxyServ.Process ProcessInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID
        {
            get
            {
                return this.DatabaseIDField;
            }
            set
            {
                if ((this.DatabaseIDField.Equals(value) != true))
                {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FortisBluePrinting.proxyServ.Process ProcessInfo
        {
            get
            {
                return this.ProcessInfoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ProcessInfoField, value) != true))
                {
                    this.ProcessInfoField = value;
                    this.RaisePropertyChanged("ProcessInfo");
                }
            }
        }


    }

    [System.Runtime.Serialization.DataContractAttribute(Name = "ProcessDeleteRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ProcessDeleteRequest : FortisBluePrinting.proxyServ.RequestBase
    {
        private System.Guid DatabaseIDField;
        private System.Guid ProcessIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID
        {
            get
            {
                return this.DatabaseIDField;
            }
            set
            {
                if ((this.DatabaseIDField.Equals(value) != true))
                {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ProcessID
        {
            get
            {
                return this.ProcessIDField;
            }
            set
            {
                if ((this.ProcessIDField.Equals(value) != true))
                {
                    this.ProcessIDField = value;
                    this.RaisePropertyChanged("ProcessID");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ProcessGetRequest : FortisBluePrinting.proxyServ.RequestBase
    {
        
        private System.Guid DatabaseIDField;
        
        private System.Guid ProcessIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID
        {
            get
            {
                return this.DatabaseIDField;
            }
            set
            {
                if ((this.DatabaseIDField.Equals(value) != true))
                {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ProcessID
        {
            get
            {
                return this.ProcessIDField;
            }
            set
            {
                if ((this.ProcessIDField.Equals(value) != true))
                {
                    this.ProcessIDField = value;
                    this.RaisePropertyChanged("ProcessID");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessGetQueriesRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ProcessGetQueriesRequest : FortisBluePrinting.proxyServ.RequestBase
    {
        
        private System.Guid DatabaseIDField;
        
        private System.Guid ProcessIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID
        {
            get
            {
                return this.DatabaseIDField;
            }
            set
            {
                if ((this.DatabaseIDField.Equals(value) != true))
                {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ProcessID
        {
            get
            {
                return this.ProcessIDField;
            }
            set
            {
                if ((this.ProcessIDField.Equals(value) != true))
                {
                    this.ProcessIDField = value;
                    this.RaisePropertyChanged("ProcessID");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessRunRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ProcessRunRequest : FortisBluePrinting.proxyServ.RequestBase
    {
        
        private System.Guid DatabaseIDField;
        
        private System.Collections.ObjectModel.ObservableCollection<System.Guid> ProcessIDsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID
        {
            get
            {
                return this.DatabaseIDField;
            }
            set
            {
                if ((this.DatabaseIDField.Equals(value) != true))
                {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<System.Guid> ProcessIDs
        {
            get
            {
                return this.ProcessIDsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ProcessIDsField, value) != true))
                {
                    this.ProcessIDsField = value;
                    this.RaisePropertyChanged("ProcessIDs");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessRunAllRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ProcessRunAllRequest : FortisBluePrinting.proxyServ.RequestBase
    {
        
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID
        {
            get
            {
                return this.DatabaseIDField;
            }
            set
            {
                if ((this.DatabaseIDField.Equals(value) != true))
                {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }

    }

    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticateUserRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class AuthenticateUserRequest : FortisBluePrinting.proxyServ.RequestBase
    {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointDocumentGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class SharePointDocumentGetRequest : FortisBluePrinting.proxyServ.RequestBase
    {
        
        private string FileUrlField;
        
        private System.Guid SPIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileUrl
        {
            get
            {
                return this.FileUrlField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FileUrlField, value) != true))
                {
                    this.FileUrlField = value;
                    this.RaisePropertyChanged("FileUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SPID
        {
            get
            {
                return this.SPIDField;
            }
            set
            {
                if ((this.SPIDField.Equals(value) != true))
                {
                    this.SPIDField = value;
                    this.RaisePropertyChanged("SPID");
                }
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="FederatedSearchRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class FederatedSearchRequest : FortisBluePrinting.proxyServ.RequestBase
    {
        
        private string BeginCreatedDateField;
        
        private string BeginModifiedDateField;
        
        private System.Collections.ObjectModel.ObservableCollection<System.Guid> DBIDsField;
        
        private string DocumentNameField;
        
        private string EndCreatedDateField;
        
        private string EndModifiedDateField;
        
        private int EndRowField;
        
        private bool GetCountField;
        
        private System.Collections.ObjectModel.ObservableCollection<System.Guid> SPIDsField;
        
        private string SearchTextField;
        
        private int StartRowField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BeginCreatedDate
        {
            get
            {
                return this.BeginCreatedDateField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BeginCreatedDateField, value) != true))
                {
                    this.BeginCreatedDateField = value;
                    this.RaisePropertyChanged("BeginCreatedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BeginModifiedDate
        {
            get
            {
                return this.BeginModifiedDateField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BeginModifiedDateField, value) != true))
                {
                    this.BeginModifiedDateField = value;
                    this.RaisePropertyChanged("BeginModifiedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<System.Guid> DBIDs
        {
            get
            {
                return this.DBIDsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DBIDsField, value) != true))
                {
                    this.DBIDsField = value;
                    this.RaisePropertyChanged("DBIDs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentName
        {
            get
            {
                return this.DocumentNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DocumentNameField, value) != true))
                {
                    this.DocumentNameField = value;
                    this.RaisePropertyChanged("DocumentName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EndCreatedDate
        {
            get
            {
                return this.EndCreatedDateField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EndCreatedDateField, value) != true))
                {
                    this.EndCreatedDateField = value;
                    this.RaisePropertyChanged("EndCreatedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EndModifiedDate
        {
            get
            {
                return this.EndModifiedDateField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EndModifiedDateField, value) != true))
                {
                    this.EndModifiedDateField = value;
                    this.RaisePropertyChanged("EndModifiedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EndRow
        {
            get
            {
                return this.EndRowField;
            }
            set
            {
                if ((this.EndRowField.Equals(value) != true))
                {
                    this.EndRowField = value;
                    this.RaisePropertyChanged("EndRow");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GetCount
        {
            get
            {
                return this.GetCountField;
            }
            set
            {
                if ((this.GetCountField.Equals(value) != true))
                {
                    this.GetCountField = value;
                    this.RaisePropertyChanged("GetCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<System.Guid> SPIDs
        {
            get
            {
                return this.SPIDsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SPIDsField, value) != true))
                {
                    this.SPIDsField = value;
                    this.RaisePropertyChanged("SPIDs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SearchText
        {
            get
            {
                return this.SearchTextField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SearchTextField, value) != true))
                {
                    this.SearchTextField = value;
                    this.RaisePropertyChanged("SearchText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartRow
        {
            get
            {
                return this.StartRowField;
            }
            set
            {
                if ((this.StartRowField.Equals(value) != true))
                {
                    this.StartRowField = value;
                    this.RaisePropertyChanged("StartRow");
                }
            }
        }
    }
}
