namespace FortisBlueQueue.AdministrationServiceReference1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestRespondBase", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointRepositoryGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerAuthorizedResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.FTReIndexTaskRunResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPoliciesGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ReasonCodeListsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditSettingsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditReportGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditEventAttributesGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditRecordsDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditSettingsUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ReasonCodeListGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ReasonCodeListUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ReasonCodeListDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ConfigAdminGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ConfigAdminGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ConfigAdminUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SystemLogGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SystemLogDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypeGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypeCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypeDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypeUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseAdminGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.GroupsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.GroupsAndUsersGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPolicyGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPolicyCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPolicyUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPolicyDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.PicklistsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.PicklistGetByIDResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.PicklistUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.PicklistDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.FormatsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.FormatUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.FormatDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuthenticateAdminResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.RefreshUsersResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryGetFieldDataTypesResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionariesGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryFieldGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryFieldAddResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryFieldUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryFieldDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypesGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.RequestBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxPurgeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxesGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.LicenseInfoGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointRepositoryGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPolicyDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerSetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointRepositoryDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerSetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerAuthorizedRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.FTReIndexTaskRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPoliciesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ReasonCodeListsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditSettingsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditReportGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditEventAttributesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditRecordsDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditSettingsUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ReasonCodeListGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ReasonCodeListUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ReasonCodeListDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ConfigAdminGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ConfigAdminGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ConfigAdminUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SystemLogGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SystemLogDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypeGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypeCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypeDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypeUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseAdminGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.GroupsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.GroupsAndUsersGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPolicyGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPolicyCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPolicyUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointRepositorySetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.PicklistsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.PicklistGetByIDRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.PicklistUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.PicklistDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.FormatsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.FormatUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.FormatDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuthenticateAdminRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.RefreshUsersRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionariesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryFieldGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryFieldAddRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryFieldUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryFieldDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypesGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.RespondBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryGetFieldDataTypesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxPurgeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxesGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.LicenseInfoGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointRepositoryGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointRepositoryGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointRepositorySetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointRepositoryDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerGetResponse))]
    public class RequestRespondBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FortisBlueQueue.AdministrationServiceReference1.UserInfo UserInfoField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FortisBlueQueue.AdministrationServiceReference1.UserInfo UserInfo {
            get {
                return this.UserInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.UserInfoField, value) != true)) {
                    this.UserInfoField = value;
                    this.RaisePropertyChanged("UserInfo");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserInfo", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class UserInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AuthenticationTokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IPAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SessionIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthenticationToken {
            get {
                return this.AuthenticationTokenField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthenticationTokenField, value) != true)) {
                    this.AuthenticationTokenField = value;
                    this.RaisePropertyChanged("AuthenticationToken");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IPAddress {
            get {
                return this.IPAddressField;
            }
            set {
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
                if ((object.ReferenceEquals(this.PasswordField, value) != true)) {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }
        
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RespondBase", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxPurgeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxesGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.LicenseInfoGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointRepositoryGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointRepositoryGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointRepositorySetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointRepositoryDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerAuthorizedResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.FTReIndexTaskRunResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPoliciesGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ReasonCodeListsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditSettingsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditEventAttributesGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditRecordsDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditSettingsUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ReasonCodeListGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ReasonCodeListUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ReasonCodeListDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ConfigAdminGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ConfigAdminGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.ConfigAdminUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SystemLogGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SystemLogDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.InboxCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypeGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypeCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypeDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypeUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DatabaseAdminGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.GroupsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.GroupsAndUsersGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPolicyGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPolicyCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPolicyUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryGetFieldDataTypesResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SecurityPolicyDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.PicklistGetByIDResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.PicklistUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.PicklistDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.FormatsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.FormatUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.FormatDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuthenticateAdminResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.RefreshUsersResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.PicklistsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionariesGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryFieldGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryFieldAddResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryFieldUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DataDictionaryFieldDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.DocumentTypesGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.SharePointServerSetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FortisBlueQueue.AdministrationServiceReference1.AuditReportGetResponse))]
    public class RespondBase : FortisBlueQueue.AdministrationServiceReference1.RequestRespondBase {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FortisBlueQueue.AdministrationServiceReference1.ResultInfo ResultInfoField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public FortisBlueQueue.AdministrationServiceReference1.ResultInfo ResultInfo {
            get {
                return this.ResultInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.ResultInfoField, value) != true)) {
                    this.ResultInfoField = value;
                    this.RaisePropertyChanged("ResultInfo");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InboxUpdateResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class InboxUpdateResponse : FortisBlueQueue.AdministrationServiceReference1.RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FortisBlueQueue.AdministrationServiceReference1.Inbox InboxInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FortisBlueQueue.AdministrationServiceReference1.Inbox InboxInfo {
            get {
                return this.InboxInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.InboxInfoField, value) != true)) {
                    this.InboxInfoField = value;
                    this.RaisePropertyChanged("InboxInfo");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InboxDeleteResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class InboxDeleteResponse : FortisBlueQueue.AdministrationServiceReference1.RespondBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InboxPurgeResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class InboxPurgeResponse : FortisBlueQueue.AdministrationServiceReference1.RespondBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InboxesGetListResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class InboxesGetListResponse : FortisBlueQueue.AdministrationServiceReference1.RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FortisBlueQueue.AdministrationServiceReference1.Inbox[] InboxesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseId {
            get {
                return this.DatabaseIdField;
            }
            set {
                if ((this.DatabaseIdField.Equals(value) != true)) {
                    this.DatabaseIdField = value;
                    this.RaisePropertyChanged("DatabaseId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FortisBlueQueue.AdministrationServiceReference1.Inbox[] Inboxes {
            get {
                return this.InboxesField;
            }
            set {
                if ((object.ReferenceEquals(this.InboxesField, value) != true)) {
                    this.InboxesField = value;
                    this.RaisePropertyChanged("Inboxes");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InboxGetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class InboxGetResponse : FortisBlueQueue.AdministrationServiceReference1.RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FortisBlueQueue.AdministrationServiceReference1.Inbox InboxField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FortisBlueQueue.AdministrationServiceReference1.Inbox Inbox {
            get {
                return this.InboxField;
            }
            set {
                if ((object.ReferenceEquals(this.InboxField, value) != true)) {
                    this.InboxField = value;
                    this.RaisePropertyChanged("Inbox");
                }
            }
        }
    }
}
