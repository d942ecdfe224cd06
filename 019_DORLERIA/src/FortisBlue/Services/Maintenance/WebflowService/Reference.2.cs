namespace DORLERIA.FortisBlue.Services.Maintenance.WebflowService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowGetServiceStatusJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class WebflowGetServiceStatusJSONRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServiceNameField;
        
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
        public string ServiceName {
            get {
                return this.ServiceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ServiceNameField, value) != true)) {
                    this.ServiceNameField = value;
                    this.RaisePropertyChanged("ServiceName");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CBaseResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetUsersStepsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowServiceActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteFormItFormJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllProcessesJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetServiceStatusJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetServiceJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveServiceJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSnapshotExecuteProcessStepsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllScheduledProcessesJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveScheduledProcessJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteScheduledProcessJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowManuallyRunScheduledProcessJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllScheduledStepsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveScheduledStepJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteScheduledStepJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllScheduledRunHistorysJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveScheduledRunHistoryJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowEmailScheduledRunHistoryJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteScheduledRunHistoryJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowScheduledRunHistoryRetentionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetServerFoldersJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllDocTypesJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteCaptureTemplateActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllActionConditionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveActionConditionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteActionConditionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllRequiredFieldConditionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveRequiredFieldConditionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteRequiredFieldConditionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllGlobalActionConditionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowOptionRegisterJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowOptionRemoveJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllRegisteredOptionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowWebLoginJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowWebQueryJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowWebGetDocumentJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowWebCleanDocumentsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowWebGetDocumentDataJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowWebProcessDocumentActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetPickListCollectionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllEmailOOTOsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveEmailOOTOJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteEmailOOTOJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowTestEmailJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSQLServerTestJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSQLServerCommandJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSQLServerSelectJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllCustomSQLSettingsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveCustomSQLSettingsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteCustomSQLSettingsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllFieldActionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveFieldActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteFieldActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllFolderActionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveFolderActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteFolderActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllProgramActionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveProgramActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteProgramActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllScriptActionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveScriptActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteScriptActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllSQLCommandActionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveSQLCommandActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteSQLCommandActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllSecurityPolicyChangeActionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveSecurityPolicyChangeActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteSecurityPolicyChangeActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllDocumentDeleteActionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveDocumentDeleteActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteDocumentDeleteActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllDataExportActionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveDataExportActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteDataExportActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllStepExecuteActionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveStepExecuteActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteStepExecuteActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllDatabaseLookupActionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveDatabaseLookupActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteDatabaseLookupActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllCaptureTemplateActionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveCaptureTemplateActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowLogClientErrorJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetLoggedInUsersJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowAdminLoginJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetGeneralJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveGeneralJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowUpgradeSettingsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowTestImpersonateJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveProcessJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteProcessJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllStepsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveStepJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteStepJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowTestDateJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllWebShortcutsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveWebShortcutJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteWebShortcutJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllFormItFormsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveFormItFormJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllRolesJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveRoleJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteRoleJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllUsersJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowToggleWebflowUsersJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveUserJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteUserJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllGlobalActionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllEmailActionsJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveEmailActionJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowDeleteEmailActionJSONResponse))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class CBaseResponse1 : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DORLERIA.FortisBlue.Services.Maintenance.WebflowService.ResultInfo ResultInfoField;
        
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
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.ResultInfo ResultInfo {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowGetServiceStatusJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class WebflowGetServiceStatusJSONResponse : DORLERIA.FortisBlue.Services.Maintenance.WebflowService.CBaseResponse1 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CBaseAdministrationRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetUsersStepsJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowServiceActionJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetServiceJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveServiceJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowTestEmailJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSQLServerTestJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSnapshotExecuteProcessStepsJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowManuallyRunScheduledProcessJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetServerFoldersJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveUserJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowOptionRegisterJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowOptionRemoveJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllRegisteredOptionsJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllEmailOOTOsJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllCustomSQLSettingsJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetLoggedInUsersJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowAdminLoginJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetGeneralJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowSaveGeneralJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowUpgradeSettingsJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowTestImpersonateJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllProcessesJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllWebShortcutsJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllFormItFormsJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllRolesJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowGetAllUsersJSONRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WebflowToggleWebflowUsersJSONRequest))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class CBaseAdministrationRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DORLERIA.FortisBlue.Services.Maintenance.WebflowService.UserInfo UserInfoField;
        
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
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.UserInfo UserInfo {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowServiceActionJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class WebflowServiceActionJSONRequest : DORLERIA.FortisBlue.Services.Maintenance.WebflowService.CBaseAdministrationRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountDomainField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountPassField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountUserField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServiceNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountDomain {
            get {
                return this.AccountDomainField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountDomainField, value) != true)) {
                    this.AccountDomainField = value;
                    this.RaisePropertyChanged("AccountDomain");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountPass {
            get {
                return this.AccountPassField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountPassField, value) != true)) {
                    this.AccountPassField = value;
                    this.RaisePropertyChanged("AccountPass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountType {
            get {
                return this.AccountTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountTypeField, value) != true)) {
                    this.AccountTypeField = value;
                    this.RaisePropertyChanged("AccountType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountUser {
            get {
                return this.AccountUserField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountUserField, value) != true)) {
                    this.AccountUserField = value;
                    this.RaisePropertyChanged("AccountUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Action {
            get {
                return this.ActionField;
            }
            set {
                if ((object.ReferenceEquals(this.ActionField, value) != true)) {
                    this.ActionField = value;
                    this.RaisePropertyChanged("Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceName {
            get {
                return this.ServiceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ServiceNameField, value) != true)) {
                    this.ServiceNameField = value;
                    this.RaisePropertyChanged("ServiceName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowServiceActionJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class WebflowServiceActionJSONResponse : DORLERIA.FortisBlue.Services.Maintenance.WebflowService.CBaseResponse1 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowGetServiceJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class WebflowGetServiceJSONRequest : DORLERIA.FortisBlue.Services.Maintenance.WebflowService.CBaseAdministrationRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowGetServiceJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class WebflowGetServiceJSONResponse : DORLERIA.FortisBlue.Services.Maintenance.WebflowService.CBaseResponse1 {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DefaultUserAccount DefaultAccountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DORLERIA.FortisBlue.Services.Maintenance.WebflowService.ServiceSettings SSSettingsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DefaultUserAccount DefaultAccount {
            get {
                return this.DefaultAccountField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultAccountField, value) != true)) {
                    this.DefaultAccountField = value;
                    this.RaisePropertyChanged("DefaultAccount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.ServiceSettings SSSettings {
            get {
                return this.SSSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SSSettingsField, value) != true)) {
                    this.SSSettingsField = value;
                    this.RaisePropertyChanged("SSSettings");
                }
            }
        }
    }
}
