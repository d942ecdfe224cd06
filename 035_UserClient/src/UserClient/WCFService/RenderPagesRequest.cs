namespace UserClient.WCFService {
    using System.Runtime.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RenderPagesRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.SharepointRenderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FBSPWebPartRenderPagesRequest))]
    public class RenderPagesRequest : UserClient.WCFService.RenderRequest {
        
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
}
