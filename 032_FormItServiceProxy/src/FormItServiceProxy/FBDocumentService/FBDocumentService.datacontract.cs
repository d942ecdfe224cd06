namespace FormItServiceProxy.FBDocumentService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RenderRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormItServiceProxy.FBDocumentService.FBSPWebPartRenderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormItServiceProxy.FBDocumentService.RenderPagesAndDataGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormItServiceProxy.FBDocumentService.RenderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormItServiceProxy.FBDocumentService.SharepointRenderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormItServiceProxy.FBDocumentService.AnnotationsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormItServiceProxy.FBDocumentService.AnnotationsInfoGetRequest))]
    public class RenderRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DocumentIdField;
        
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
        public System.Guid DocumentId {
            get {
                return this.DocumentIdField;
            }
            set {
                if ((this.DocumentIdField.Equals(value) != true)) {
                    this.DocumentIdField = value;
                    this.RaisePropertyChanged("DocumentId");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RenderPagesAndDataGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormItServiceProxy.FBDocumentService.AnnotationsInfoGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormItServiceProxy.FBDocumentService.AnnotationsGetRequest))]
    public class RenderPagesAndDataGetRequest : FormItServiceProxy.FBDocumentService.RenderRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EndPageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StartPageField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EndPage {
            get {
                return this.EndPageField;
            }
            set {
                if ((this.EndPageField.Equals(value) != true)) {
                    this.EndPageField = value;
                    this.RaisePropertyChanged("EndPage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartPage {
            get {
                return this.StartPageField;
            }
            set {
                if ((this.StartPageField.Equals(value) != true)) {
                    this.StartPageField = value;
                    this.RaisePropertyChanged("StartPage");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnnotationsGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormItServiceProxy.FBDocumentService.AnnotationsInfoGetRequest))]
    public class AnnotationsGetRequest : FormItServiceProxy.FBDocumentService.RenderPagesAndDataGetRequest {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnnotationsInfoGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class AnnotationsInfoGetRequest : FormItServiceProxy.FBDocumentService.AnnotationsGetRequest {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RenderPagesRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormItServiceProxy.FBDocumentService.SharepointRenderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormItServiceProxy.FBDocumentService.FBSPWebPartRenderPagesRequest))]
    public class RenderPagesRequest : FormItServiceProxy.FBDocumentService.RenderRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EndPageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FTSearchTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ForceRotationUpdateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HHPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid QueryIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StartPageField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EndPage {
            get {
                return this.EndPageField;
            }
            set {
                if ((this.EndPageField.Equals(value) != true)) {
                    this.EndPageField = value;
                    this.RaisePropertyChanged("EndPage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FTSearchText {
            get {
                return this.FTSearchTextField;
            }
            set {
                if ((object.ReferenceEquals(this.FTSearchTextField, value) != true)) {
                    this.FTSearchTextField = value;
                    this.RaisePropertyChanged("FTSearchText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ForceRotationUpdate {
            get {
                return this.ForceRotationUpdateField;
            }
            set {
                if ((this.ForceRotationUpdateField.Equals(value) != true)) {
                    this.ForceRotationUpdateField = value;
                    this.RaisePropertyChanged("ForceRotationUpdate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HHPath {
            get {
                return this.HHPathField;
            }
            set {
                if ((object.ReferenceEquals(this.HHPathField, value) != true)) {
                    this.HHPathField = value;
                    this.RaisePropertyChanged("HHPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid QueryID {
            get {
                return this.QueryIDField;
            }
            set {
                if ((this.QueryIDField.Equals(value) != true)) {
                    this.QueryIDField = value;
                    this.RaisePropertyChanged("QueryID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartPage {
            get {
                return this.StartPageField;
            }
            set {
                if ((this.StartPageField.Equals(value) != true)) {
                    this.StartPageField = value;
                    this.RaisePropertyChanged("StartPage");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharepointRenderPagesRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class SharepointRenderPagesRequest : FormItServiceProxy.FBDocumentService.RenderPagesRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FileUrlField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileUrl {
            get {
                return this.FileUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.FileUrlField, value) != true)) {
                    this.FileUrlField = value;
                    this.RaisePropertyChanged("FileUrl");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FBSPWebPartRenderPagesRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class FBSPWebPartRenderPagesRequest : FormItServiceProxy.FBDocumentService.RenderPagesRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FileUrlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SPSiteIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileUrl {
            get {
                return this.FileUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.FileUrlField, value) != true)) {
                    this.FileUrlField = value;
                    this.RaisePropertyChanged("FileUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SPSiteID {
            get {
                return this.SPSiteIDField;
            }
            set {
                if ((object.ReferenceEquals(this.SPSiteIDField, value) != true)) {
                    this.SPSiteIDField = value;
                    this.RaisePropertyChanged("SPSiteID");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InboxFTReindexRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class InboxFTReindexRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid InboxIDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid InboxID {
            get {
                return this.InboxIDField;
            }
            set {
                if ((this.InboxIDField.Equals(value) != true)) {
                    this.InboxIDField = value;
                    this.RaisePropertyChanged("InboxID");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChangePasswordRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ChangePasswordRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NewPasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OldPasswordField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NewPassword {
            get {
                return this.NewPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.NewPasswordField, value) != true)) {
                    this.NewPasswordField = value;
                    this.RaisePropertyChanged("NewPassword");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OldPassword {
            get {
                return this.OldPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.OldPasswordField, value) != true)) {
                    this.OldPasswordField = value;
                    this.RaisePropertyChanged("OldPassword");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentCheckOutRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentCheckOutRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid VersionID {
            get {
                return this.VersionIDField;
            }
            set {
                if ((this.VersionIDField.Equals(value) != true)) {
                    this.VersionIDField = value;
                    this.RaisePropertyChanged("VersionID");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentInsertPageRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentInsertPageRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] FileInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool InsertBeforeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int InsertPageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] FileInfo {
            get {
                return this.FileInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.FileInfoField, value) != true)) {
                    this.FileInfoField = value;
                    this.RaisePropertyChanged("FileInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool InsertBefore {
            get {
                return this.InsertBeforeField;
            }
            set {
                if ((this.InsertBeforeField.Equals(value) != true)) {
                    this.InsertBeforeField = value;
                    this.RaisePropertyChanged("InsertBefore");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InsertPage {
            get {
                return this.InsertPageField;
            }
            set {
                if ((this.InsertPageField.Equals(value) != true)) {
                    this.InsertPageField = value;
                    this.RaisePropertyChanged("InsertPage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid VersionID {
            get {
                return this.VersionIDField;
            }
            set {
                if ((this.VersionIDField.Equals(value) != true)) {
                    this.VersionIDField = value;
                    this.RaisePropertyChanged("VersionID");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentReplacePageRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentReplacePageRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] FileInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int InsertPageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] FileInfo {
            get {
                return this.FileInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.FileInfoField, value) != true)) {
                    this.FileInfoField = value;
                    this.RaisePropertyChanged("FileInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InsertPage {
            get {
                return this.InsertPageField;
            }
            set {
                if ((this.InsertPageField.Equals(value) != true)) {
                    this.InsertPageField = value;
                    this.RaisePropertyChanged("InsertPage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid VersionID {
            get {
                return this.VersionIDField;
            }
            set {
                if ((this.VersionIDField.Equals(value) != true)) {
                    this.VersionIDField = value;
                    this.RaisePropertyChanged("VersionID");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentReplacePageByIDRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentReplacePageByIDRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] FileInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid PageFileIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] FileInfo {
            get {
                return this.FileInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.FileInfoField, value) != true)) {
                    this.FileInfoField = value;
                    this.RaisePropertyChanged("FileInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PageFileID {
            get {
                return this.PageFileIDField;
            }
            set {
                if ((this.PageFileIDField.Equals(value) != true)) {
                    this.PageFileIDField = value;
                    this.RaisePropertyChanged("PageFileID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid VersionID {
            get {
                return this.VersionIDField;
            }
            set {
                if ((this.VersionIDField.Equals(value) != true)) {
                    this.VersionIDField = value;
                    this.RaisePropertyChanged("VersionID");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentReplaceDocumentRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentReplaceDocumentRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] FileInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] FileInfo {
            get {
                return this.FileInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.FileInfoField, value) != true)) {
                    this.FileInfoField = value;
                    this.RaisePropertyChanged("FileInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid VersionID {
            get {
                return this.VersionIDField;
            }
            set {
                if ((this.VersionIDField.Equals(value) != true)) {
                    this.VersionIDField = value;
                    this.RaisePropertyChanged("VersionID");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentExtractAttachmentsRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentExtractAttachmentsRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PageNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageNumber {
            get {
                return this.PageNumberField;
            }
            set {
                if ((this.PageNumberField.Equals(value) != true)) {
                    this.PageNumberField = value;
                    this.RaisePropertyChanged("PageNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid VersionID {
            get {
                return this.VersionIDField;
            }
            set {
                if ((this.VersionIDField.Equals(value) != true)) {
                    this.VersionIDField = value;
                    this.RaisePropertyChanged("VersionID");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentDeletePageRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentDeletePageRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PageNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsIndex {
            get {
                return this.IsIndexField;
            }
            set {
                if ((this.IsIndexField.Equals(value) != true)) {
                    this.IsIndexField = value;
                    this.RaisePropertyChanged("IsIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageNumber {
            get {
                return this.PageNumberField;
            }
            set {
                if ((this.PageNumberField.Equals(value) != true)) {
                    this.PageNumberField = value;
                    this.RaisePropertyChanged("PageNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid VersionID {
            get {
                return this.VersionIDField;
            }
            set {
                if ((this.VersionIDField.Equals(value) != true)) {
                    this.VersionIDField = value;
                    this.RaisePropertyChanged("VersionID");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImageEnhanceDocumentPageRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ImageEnhanceDocumentPageRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FormItServiceProxy.FBDocumentService.EnhanceDocumentPagesItem[] PageItemsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIdField;
        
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
        public FormItServiceProxy.FBDocumentService.EnhanceDocumentPagesItem[] PageItems {
            get {
                return this.PageItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.PageItemsField, value) != true)) {
                    this.PageItemsField = value;
                    this.RaisePropertyChanged("PageItems");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid VersionId {
            get {
                return this.VersionIdField;
            }
            set {
                if ((this.VersionIdField.Equals(value) != true)) {
                    this.VersionIdField = value;
                    this.RaisePropertyChanged("VersionId");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentReorderPagesRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentReorderPagesRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DestPageNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DocumentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EndPageNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid[] FileIDsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ReorderBeforeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StartPageNumberField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DestPageNumber {
            get {
                return this.DestPageNumberField;
            }
            set {
                if ((this.DestPageNumberField.Equals(value) != true)) {
                    this.DestPageNumberField = value;
                    this.RaisePropertyChanged("DestPageNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DocumentID {
            get {
                return this.DocumentIDField;
            }
            set {
                if ((this.DocumentIDField.Equals(value) != true)) {
                    this.DocumentIDField = value;
                    this.RaisePropertyChanged("DocumentID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EndPageNumber {
            get {
                return this.EndPageNumberField;
            }
            set {
                if ((this.EndPageNumberField.Equals(value) != true)) {
                    this.EndPageNumberField = value;
                    this.RaisePropertyChanged("EndPageNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] FileIDs {
            get {
                return this.FileIDsField;
            }
            set {
                if ((object.ReferenceEquals(this.FileIDsField, value) != true)) {
                    this.FileIDsField = value;
                    this.RaisePropertyChanged("FileIDs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ReorderBefore {
            get {
                return this.ReorderBeforeField;
            }
            set {
                if ((this.ReorderBeforeField.Equals(value) != true)) {
                    this.ReorderBeforeField = value;
                    this.RaisePropertyChanged("ReorderBefore");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartPageNumber {
            get {
                return this.StartPageNumberField;
            }
            set {
                if ((this.StartPageNumberField.Equals(value) != true)) {
                    this.StartPageNumberField = value;
                    this.RaisePropertyChanged("StartPageNumber");
                }
            }
        }
    }
}
