namespace FortisBluePrinting.proxyServ {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessAction", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ProcessAction : System.ComponentModel.INotifyPropertyChanged {
        
        private ProcessActions ActionTypeField;
        
        private EmailAction EmailDataField;
        
        private AddFieldGroupAction FGActionDataField;
        
        private MoveAction MoveDataField;
        
        private RunQueryAction RunDataField;
        
        private SetDataAction SetDataField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ProcessActions ActionType {
            get {
                return this.ActionTypeField;
            }
            set {
                if ((this.ActionTypeField.Equals(value) != true)) {
                    this.ActionTypeField = value;
                    this.RaisePropertyChanged("ActionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EmailAction EmailData {
            get {
                return this.EmailDataField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailDataField, value) != true)) {
                    this.EmailDataField = value;
                    this.RaisePropertyChanged("EmailData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AddFieldGroupAction FGActionData {
            get {
                return this.FGActionDataField;
            }
            set {
                if ((object.ReferenceEquals(this.FGActionDataField, value) != true)) {
                    this.FGActionDataField = value;
                    this.RaisePropertyChanged("FGActionData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MoveAction MoveData {
            get {
                return this.MoveDataField;
            }
            set {
                if ((object.ReferenceEquals(this.MoveDataField, value) != true)) {
                    this.MoveDataField = value;
                    this.RaisePropertyChanged("MoveData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RunQueryAction RunData {
            get {
                return this.RunDataField;
            }
            set {
                if ((object.ReferenceEquals(this.RunDataField, value) != true)) {
                    this.RunDataField = value;
                    this.RaisePropertyChanged("RunData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SetDataAction SetData {
            get {
                return this.SetDataField;
            }
            set {
                if ((object.ReferenceEquals(this.SetDataField, value) != true)) {
                    this.SetDataField = value;
                    this.RaisePropertyChanged("SetData");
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
