/*
 * Declares data contracts for the document service: UserInfo carries the caller's credentials into
 * requests, and RespondBase with its derived responses carries results back. Each class pairs
 * private backing fields with public properties marked DataMember. Each setter shown, except the
 * one for ExtensionData, stores the value and raises PropertyChanged only when it differs from the
 * stored one, by reference for strings and arrays and by Equals for the int. RespondBase lists its
 * derived responses as known types, so the serializer can build the right subclass when a reply
 * declares the base type.
 */
namespace FortisBlue.TaskUtility.WCFService {
    using System.Runtime.Serialization;
    using System;
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserInfo", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [global::System.SerializableAttribute()]
    public partial class UserInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// NonSerialized keeps the extension data out of [Serializable] binary formatting; the data
        /// contract serializer reaches it through the ExtensionData property of
        /// IExtensibleDataObject instead.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField affects only [Serializable] formatting: a binary stream lacking this field
        /// still deserializes and leaves it null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AuthenticationTokenField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IPAddressField;
        
        /// <summary>
        /// After Program.cs sets it, this field holds the password as decrypted from configuration.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;
        
        /// <summary>
        /// Each UserInfo built in Program.cs gets the fixed string "Service Client" here.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductIDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SessionIDField;
        
        /// <summary>
        /// Set from the configured process user name for each request built in Program.cs.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        /// <summary>
        /// Browsable(false) hides this from property grids. The serializer stores here any members
        /// a reply has that this contract does not declare, so a returned UserInfo sent back out,
        /// as runProcess does, carries them along.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            // Unlike the other setters, this one stores without comparing and raises no
            // PropertyChanged.
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// DataMember with no Name makes the wire element name equal to the property name, so
        /// renaming the property changes the contract. Program.cs's job methods never set
        /// AuthenticationToken on a new UserInfo, so it goes out null from there.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthenticationToken {
            // Getters return the stored field with no defaulting, so unset string members read as
            // null.
            get {
                return this.AuthenticationTokenField;
            }
            // The store is skipped only when the same string instance is assigned again; an equal
            // string in a different instance still counts as a change. For example, assigning "a"
            // over null and then a newly built "a" raises PropertyChanged twice.
            set {
                if ((object.ReferenceEquals(this.AuthenticationTokenField, value) != true)) {
                    this.AuthenticationTokenField = value;
                    // The name passed must match the property name exactly, because listeners
                    // identify the changed property by this string.
                    this.RaisePropertyChanged("AuthenticationToken");
                }
            }
        }
        
        /// <summary>
        /// Program.cs's job methods do not set IPAddress, so it stays null in any request built
        /// from a new UserInfo.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IPAddress {
            get {
                return this.IPAddressField;
            }
            set {
                // Assigning null over null does nothing, because ReferenceEquals(null, null) is
                // true.
                if ((object.ReferenceEquals(this.IPAddressField, value) != true)) {
                    this.IPAddressField = value;
                    this.RaisePropertyChanged("IPAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                // In Program.cs each job builds a new UserInfo and sets Password once, so the old
                // value seen here is null and the event is raised.
                if ((object.ReferenceEquals(this.PasswordField, value) != true)) {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }
        
        /// <summary>
        /// ProductID is sent with every request, next to the user name and password.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductID {
            get {
                return this.ProductIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductIDField, value) != true)) {
                    this.ProductIDField = value;
                    this.RaisePropertyChanged("ProductID");
                }
            }
        }
        
        /// <summary>
        /// runProcess sends on a UserInfo taken from a reply, so whatever SessionID that reply held
        /// goes out with its later requests.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SessionID {
            get {
                return this.SessionIDField;
            }
            set {
                if ((object.ReferenceEquals(this.SessionIDField, value) != true)) {
                    this.SessionIDField = value;
                    this.RaisePropertyChanged("SessionID");
                }
            }
        }
        
        /// <summary>
        /// No DataMember here sets IsRequired, so a reply without UserName deserializes with null
        /// instead of failing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        
        /// <summary>
        /// Raised after the backing field is updated, so a handler that reads the property sees the
        /// new value; changes to ExtensionData never raise it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Protected so that subclasses can raise the event for their own properties.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a NullReferenceException.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers the event field is null, nothing is raised and no event
            // arguments are allocated.
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    // Each KnownType lets the data contract serializer create that subclass where a RespondBase is
    // declared, chosen by the type name carried in the reply; a new response subclass needs its
    // own entry to be recognised through this list.
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RespondBase", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentGetFolderOrInboxTypesListRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.BatchImportTaskGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.BatchImportTaskRunResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.RenderRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.AnnotationsInfoGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.AnnotationsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentGetPropertiesRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.RenderPagesRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FBSPWebPartRenderPagesRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DataGetRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.RenderPagesAndDataGetRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.ChangePasswordResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentCheckOutResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentUndoCheckOutResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentCheckInResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentGetVersionHistoryResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentGetRelatedDocsResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentSetMasterVersionResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentGetWorkingVersionIdResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentGetMasterVersionIdResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentGetUsersCheckedOutDocumentsResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DatabaseLookupValuesGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentMergeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.ProcessGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.ProcessCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.ProcessUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.ProcessDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.ProcessGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.ProcessGetQueriesResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.ProcessRunResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.ProcessRuleRunResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.ProcessRunAllResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.SharePointDocumentGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FederatedSearchResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.BatchImportTaskCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.BatchImportTaskDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.BatchImportTaskGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FolderMoveResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentMoveResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.CaptureTemplateCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.CaptureTemplateUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.CaptureTemplateDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.CaptureTemplateGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.CaptureTemplateGetByTypeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.CaptureTemplateGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.CaptureTemplateRunResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentChangeTypeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentInsertPageResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentReplacePageResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentReplacePageByIDResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentReplaceDocumentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentDeletePageResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentReorderPagesResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.SimpleQueryRunByTypeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.PickListGetListWithDataRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.InboxesGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.TypesListRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentGetSharePointFolderTypesListRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.QueryGetTypesListRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentPurgeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DatabasePurgeDocumentsResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentFullTextIndexResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentOCRZoneResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentFullPageOCRResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentDuplicateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentBurstResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentCopyResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FolderCopyResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.TypesGetDefinitionByDBResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.TypesGetDefinitionResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.TypesPicklistGetDefinitionResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DatabaseGetListRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentGetSharePointFolderListByTypeRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentGetFolderOrInboxListByTypeRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.QueryRunByTypeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FederatedQueryRunByTypeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FederatedQueryCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FederatedQueryUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FederatedQueryGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.PickListValidateDataRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FolderCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FolderUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FolderDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FolderPurgeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.OutputDocumentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.EmailDocumentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.RedactDocumentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentUpdateAllResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentPropertiesUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DatabaseRoleUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DatabaseRoleCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.SystemRoleUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.SystemRoleCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FARoleDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.SecurityPoliciesGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.SimpleQuerySaveResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.ImportResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.UploadResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.ImportDataAndDocsResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FolderGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.AnnotationsUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.RotateDocumentPageResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.QueryGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.TypesGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.QueryCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.QueryUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.AuthenticateUserResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.QueryDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.QueryPurgeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.QueryCopyResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.QueryMoveResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.TypeGetInfoResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.UserFeatureAccessGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.SystemFARolesGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DatabaseFARolesGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.SystemRoleGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DatabaseRoleGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FolderGetListRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.DocumentGetListRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.PickListItemGetListRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.FieldsGetListRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.QueryPromptsGetRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.QueryRunResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.QueryExportResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.AdhocRenderResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.UserPreferencesGetRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.UserPreferencesSetRespond))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.QueryGetTypesAndPromptsResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.SimpleQueryRunResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlue.TaskUtility.WCFService.BatchImportTaskUpdateResponse))]
    [global::System.SerializableAttribute()]
    public partial class RespondBase : FortisBlue.TaskUtility.WCFService.RequestRespondBase {
        
        // ResultInfo stays null when a reply has no such element.
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private FortisBlue.TaskUtility.WCFService.ResultInfo ResultInfoField;
        
        // Every response class derives from RespondBase, so each reply can carry a ResultInfo
        // alongside its own members.
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FortisBlue.TaskUtility.WCFService.ResultInfo ResultInfo {
            get {
                return this.ResultInfoField;
            }
            set {
                // RaisePropertyChanged here comes from RequestRespondBase, since RespondBase
                // declares none of its own.
                if ((object.ReferenceEquals(this.ResultInfoField, value) != true)) {
                    this.ResultInfoField = value;
                    this.RaisePropertyChanged("ResultInfo");
                }
            }
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BatchImportTaskGetListResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [global::System.SerializableAttribute()]
    public partial class BatchImportTaskGetListResponse : FortisBlue.TaskUtility.WCFService.RespondBase {
        
        /// <summary>
        /// A reply without this element leaves the array null rather than empty.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private FortisBlue.TaskUtility.WCFService.BatchImportInfo[] BatchImportInfoField;
        
        /// <summary>
        /// This is an array of the same BatchImportInfo type that runImportTask fills with a TaskID
        /// in a request.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FortisBlue.TaskUtility.WCFService.BatchImportInfo[] BatchImportInfo {
            get {
                return this.BatchImportInfoField;
            }
            set {
                // Only replacing the array counts as a change; writing into its elements raises
                // nothing. For example, setting BatchImportInfo[0] on the current array raises no
                // event, while assigning a new array does.
                if ((object.ReferenceEquals(this.BatchImportInfoField, value) != true)) {
                    this.BatchImportInfoField = value;
                    this.RaisePropertyChanged("BatchImportInfo");
                }
            }
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BatchImportTaskUpdateResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [global::System.SerializableAttribute()]
    public partial class BatchImportTaskUpdateResponse : FortisBlue.TaskUtility.WCFService.RespondBase {
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BatchImportTaskRunResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [global::System.SerializableAttribute()]
    public partial class BatchImportTaskRunResponse : FortisBlue.TaskUtility.WCFService.RespondBase {
        
        /// <summary>
        /// Being a value type, this field is 0 when a reply omits the element, the same as an
        /// explicit zero.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumDocsImportedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumDocsImported {
            get {
                return this.NumDocsImportedField;
            }
            set {
                // Compared by value, unlike the reference members: setting 5 when it already holds
                // 5 raises nothing, while going from 0 to 5 raises PropertyChanged for
                // NumDocsImported.
                if ((this.NumDocsImportedField.Equals(value) != true)) {
                    this.NumDocsImportedField = value;
                    this.RaisePropertyChanged("NumDocsImported");
                }
            }
        }
    }
}
