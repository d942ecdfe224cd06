namespace FortisBluePrinting.proxyServ {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Document", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class Document : TypedObjectBase {
        
        private System.Guid DocumentIDField;
        
        private System.Collections.ObjectModel.ObservableCollection<FileInfo> FileInfoField;
        
        private System.Guid FolderIDField;
        
        private string LocationField;
        
        private int PageCountField;
        
        private RenditionInfo RenderedImagesField;
        
        private string RepositoryTypeField;
        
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
        public System.Collections.ObjectModel.ObservableCollection<FileInfo> FileInfo {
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
        public System.Guid FolderID {
            get {
                return this.FolderIDField;
            }
            set {
                if ((this.FolderIDField.Equals(value) != true)) {
                    this.FolderIDField = value;
                    this.RaisePropertyChanged("FolderID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Location {
            get {
                return this.LocationField;
            }
            set {
                if ((object.ReferenceEquals(this.LocationField, value) != true)) {
                    this.LocationField = value;
                    this.RaisePropertyChanged("Location");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageCount {
            get {
                return this.PageCountField;
            }
            set {
                if ((this.PageCountField.Equals(value) != true)) {
                    this.PageCountField = value;
                    this.RaisePropertyChanged("PageCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RenditionInfo RenderedImages {
            get {
                return this.RenderedImagesField;
            }
            set {
                if ((object.ReferenceEquals(this.RenderedImagesField, value) != true)) {
                    this.RenderedImagesField = value;
                    this.RaisePropertyChanged("RenderedImages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RepositoryType {
            get {
                return this.RepositoryTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.RepositoryTypeField, value) != true)) {
                    this.RepositoryTypeField = value;
                    this.RaisePropertyChanged("RepositoryType");
                }
            }
        }
    }
}
