namespace DORLERIA.FortisBlue.SchedulerService.FBAdministrationService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FTReIndexTaskGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class FTReIndexTaskGetRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid TaskIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid TaskID {
            get {
                return this.TaskIDField;
            }
            set {
                if ((this.TaskIDField.Equals(value) != true)) {
                    this.TaskIDField = value;
                    this.RaisePropertyChanged("TaskID");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FTReIndexTaskGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class FTReIndexTaskGetListRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((this.DatabaseIDField.Equals(value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FTReIndexTaskUpdateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class FTReIndexTaskUpdateRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.FullTextIndexInfo IndexTaskInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.FullTextIndexInfo IndexTaskInfo {
            get {
                return this.IndexTaskInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.IndexTaskInfoField, value) != true)) {
                    this.IndexTaskInfoField = value;
                    this.RaisePropertyChanged("IndexTaskInfo");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivitiesGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class ActivitiesGetListRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private int ActivityTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ActivityType {
            get {
                return this.ActivityTypeField;
            }
            set {
                if ((this.ActivityTypeField.Equals(value) != true)) {
                    this.ActivityTypeField = value;
                    this.RaisePropertyChanged("ActivityType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((this.DatabaseIDField.Equals(value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerFolderGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class ServerFolderGetListRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private DORLERIA.Fortis.BaseFilePath BasePathTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.Fortis.BaseFilePath BasePathType {
            get {
                return this.BasePathTypeField;
            }
            set {
                if ((this.BasePathTypeField.Equals(value) != true)) {
                    this.BasePathTypeField = value;
                    this.RaisePropertyChanged("BasePathType");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerFolderCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class ServerFolderCreateRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private string FullPathField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FullPath {
            get {
                return this.FullPathField;
            }
            set {
                if ((object.ReferenceEquals(this.FullPathField, value) != true)) {
                    this.FullPathField = value;
                    this.RaisePropertyChanged("FullPath");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class UserCreateRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.User NewUserField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.User NewUser {
            get {
                return this.NewUserField;
            }
            set {
                if ((object.ReferenceEquals(this.NewUserField, value) != true)) {
                    this.NewUserField = value;
                    this.RaisePropertyChanged("NewUser");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserUpdateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class UserUpdateRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.User NewUserField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.User NewUser {
            get {
                return this.NewUserField;
            }
            set {
                if ((object.ReferenceEquals(this.NewUserField, value) != true)) {
                    this.NewUserField = value;
                    this.RaisePropertyChanged("NewUser");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class UserGetRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid UserIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string UserNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((this.UserIDField.Equals(value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GroupCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GroupCreateRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.Group NewGroupField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.Group NewGroup {
            get {
                return this.NewGroupField;
            }
            set {
                if ((object.ReferenceEquals(this.NewGroupField, value) != true)) {
                    this.NewGroupField = value;
                    this.RaisePropertyChanged("NewGroup");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GroupUpdateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GroupUpdateRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.Group NewGroupField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.Group NewGroup {
            get {
                return this.NewGroupField;
            }
            set {
                if ((object.ReferenceEquals(this.NewGroupField, value) != true)) {
                    this.NewGroupField = value;
                    this.RaisePropertyChanged("NewGroup");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GroupGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GroupGetRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid GroupIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid GroupID {
            get {
                return this.GroupIDField;
            }
            set {
                if ((this.GroupIDField.Equals(value) != true)) {
                    this.GroupIDField = value;
                    this.RaisePropertyChanged("GroupID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserDeleteRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class UserDeleteRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid UserIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((this.UserIDField.Equals(value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GroupDeleteRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GroupDeleteRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid GroupIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid GroupID {
            get {
                return this.GroupIDField;
            }
            set {
                if ((this.GroupIDField.Equals(value) != true)) {
                    this.GroupIDField = value;
                    this.RaisePropertyChanged("GroupID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeletedUsersGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class DeletedUsersGetRequest : RequestBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseInfoGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class LicenseInfoGetRequest : RequestBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointRepositoryGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SharePointRepositoryGetRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid SPIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SPID {
            get {
                return this.SPIDField;
            }
            set {
                if ((this.SPIDField.Equals(value) != true)) {
                    this.SPIDField = value;
                    this.RaisePropertyChanged("SPID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointRepositoryGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SharePointRepositoryGetListRequest : RequestBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointRepositorySetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SharePointRepositorySetRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.SharePointRepository SharePointRepositoryField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.SharePointRepository SharePointRepository {
            get {
                return this.SharePointRepositoryField;
            }
            set {
                if ((object.ReferenceEquals(this.SharePointRepositoryField, value) != true)) {
                    this.SharePointRepositoryField = value;
                    this.RaisePropertyChanged("SharePointRepository");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointRepositoryDeleteRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SharePointRepositoryDeleteRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid SPIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SPID {
            get {
                return this.SPIDField;
            }
            set {
                if ((this.SPIDField.Equals(value) != true)) {
                    this.SPIDField = value;
                    this.RaisePropertyChanged("SPID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointMappingsGetAllRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SharePointMappingsGetAllRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid SharePointSiteIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SharePointSiteID {
            get {
                return this.SharePointSiteIDField;
            }
            set {
                if ((this.SharePointSiteIDField.Equals(value) != true)) {
                    this.SharePointSiteIDField = value;
                    this.RaisePropertyChanged("SharePointSiteID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointMappingCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SharePointMappingCreateRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.SharePointContentTypeMapping MappingField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.SharePointContentTypeMapping Mapping {
            get {
                return this.MappingField;
            }
            set {
                if ((object.ReferenceEquals(this.MappingField, value) != true)) {
                    this.MappingField = value;
                    this.RaisePropertyChanged("Mapping");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointMappingModifyRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SharePointMappingModifyRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.SharePointContentTypeMapping MappingField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.SharePointContentTypeMapping Mapping {
            get {
                return this.MappingField;
            }
            set {
                if ((object.ReferenceEquals(this.MappingField, value) != true)) {
                    this.MappingField = value;
                    this.RaisePropertyChanged("Mapping");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointMappingDeleteRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SharePointMappingDeleteRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid IDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointServerGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SharePointServerGetRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid ServerIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ServerID {
            get {
                return this.ServerIDField;
            }
            set {
                if ((this.ServerIDField.Equals(value) != true)) {
                    this.ServerIDField = value;
                    this.RaisePropertyChanged("ServerID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointServerGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SharePointServerGetListRequest : RequestBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointServerSetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SharePointServerSetRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.SharePointServer ServerField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.SharePointServer Server {
            get {
                return this.ServerField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerField, value) != true)) {
                    this.ServerField = value;
                    this.RaisePropertyChanged("Server");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointServerDeleteRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SharePointServerDeleteRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid ServerIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ServerID {
            get {
                return this.ServerIDField;
            }
            set {
                if ((this.ServerIDField.Equals(value) != true)) {
                    this.ServerIDField = value;
                    this.RaisePropertyChanged("ServerID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointServerAuthorizedRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SharePointServerAuthorizedRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private int MachineIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MachineID {
            get {
                return this.MachineIDField;
            }
            set {
                if ((this.MachineIDField.Equals(value) != true)) {
                    this.MachineIDField = value;
                    this.RaisePropertyChanged("MachineID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FTReIndexTaskRunRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class FTReIndexTaskRunRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid IndexTaskIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid IndexTaskID {
            get {
                return this.IndexTaskIDField;
            }
            set {
                if ((this.IndexTaskIDField.Equals(value) != true)) {
                    this.IndexTaskIDField = value;
                    this.RaisePropertyChanged("IndexTaskID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FTReIndexTaskCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class FTReIndexTaskCreateRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.FullTextIndexInfo IndexTaskInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.FullTextIndexInfo IndexTaskInfo {
            get {
                return this.IndexTaskInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.IndexTaskInfoField, value) != true)) {
                    this.IndexTaskInfoField = value;
                    this.RaisePropertyChanged("IndexTaskInfo");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigAdminUpdateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class ConfigAdminUpdateRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.Config ConfigDefinitionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.Config ConfigDefinition {
            get {
                return this.ConfigDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.ConfigDefinitionField, value) != true)) {
                    this.ConfigDefinitionField = value;
                    this.RaisePropertyChanged("ConfigDefinition");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemLogGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SystemLogGetRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private int EndRowField;
        
        [System.Runtime.Serialization.OptionalField()]
        private DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.SystemLogFilter FilterField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string SortFieldField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int StartRowField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EndRow {
            get {
                return this.EndRowField;
            }
            set {
                if ((this.EndRowField.Equals(value) != true)) {
                    this.EndRowField = value;
                    this.RaisePropertyChanged("EndRow");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.FBAdministrationService.SystemLogFilter Filter {
            get {
                return this.FilterField;
            }
            set {
                if ((object.ReferenceEquals(this.FilterField, value) != true)) {
                    this.FilterField = value;
                    this.RaisePropertyChanged("Filter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SortField {
            get {
                return this.SortFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.SortFieldField, value) != true)) {
                    this.SortFieldField = value;
                    this.RaisePropertyChanged("SortField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartRow {
            get {
                return this.StartRowField;
            }
            set {
                if ((this.StartRowField.Equals(value) != true)) {
                    this.StartRowField = value;
                    this.RaisePropertyChanged("StartRow");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemLogDeleteRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SystemLogDeleteRequest : RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid[] SystemLogIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] SystemLogIds {
            get {
                return this.SystemLogIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemLogIdsField, value) != true)) {
                    this.SystemLogIdsField = value;
                    this.RaisePropertyChanged("SystemLogIds");
                }
            }
        }
    }
}
