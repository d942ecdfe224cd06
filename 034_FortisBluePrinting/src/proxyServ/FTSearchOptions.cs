namespace FortisBluePrinting.proxyServ {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FTSearchOptions", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class FTSearchOptions : System.ComponentModel.INotifyPropertyChanged {
        
        private int FuzzyLevelField;
        
        private bool PhonicField;
        
        private FTOperators SearchOperatorsField;
        
        private string SearchTextField;
        
        private bool StemmingField;
        
        private bool SynonymsField;
        
        private bool UseFuzzyField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FuzzyLevel {
            get {
                return this.FuzzyLevelField;
            }
            set {
                if ((this.FuzzyLevelField.Equals(value) != true)) {
                    this.FuzzyLevelField = value;
                    this.RaisePropertyChanged("FuzzyLevel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Phonic {
            get {
                return this.PhonicField;
            }
            set {
                if ((this.PhonicField.Equals(value) != true)) {
                    this.PhonicField = value;
                    this.RaisePropertyChanged("Phonic");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FTOperators SearchOperators {
            get {
                return this.SearchOperatorsField;
            }
            set {
                if ((this.SearchOperatorsField.Equals(value) != true)) {
                    this.SearchOperatorsField = value;
                    this.RaisePropertyChanged("SearchOperators");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SearchText {
            get {
                return this.SearchTextField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchTextField, value) != true)) {
                    this.SearchTextField = value;
                    this.RaisePropertyChanged("SearchText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Stemming {
            get {
                return this.StemmingField;
            }
            set {
                if ((this.StemmingField.Equals(value) != true)) {
                    this.StemmingField = value;
                    this.RaisePropertyChanged("Stemming");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Synonyms {
            get {
                return this.SynonymsField;
            }
            set {
                if ((this.SynonymsField.Equals(value) != true)) {
                    this.SynonymsField = value;
                    this.RaisePropertyChanged("Synonyms");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseFuzzy {
            get {
                return this.UseFuzzyField;
            }
            set {
                if ((this.UseFuzzyField.Equals(value) != true)) {
                    this.UseFuzzyField = value;
                    this.RaisePropertyChanged("UseFuzzy");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler currentHandler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expectedHandler;
                do {
                    expectedHandler = currentHandler;
                    System.ComponentModel.PropertyChangedEventHandler newPropertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expectedHandler, value)));
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newPropertyChanged, expectedHandler);
                } 
                while (((object)currentHandler != (object)expectedHandler));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler currentHandler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expectedHandler;
                do {
                    expectedHandler = currentHandler;
                    System.ComponentModel.PropertyChangedEventHandler newPropertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expectedHandler, value)));
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newPropertyChanged, expectedHandler);
                } 
                while (((object)currentHandler != (object)expectedHandler));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
