namespace PS_WebFileTransfer.PS_FileTXservices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="stPSfilebag", Namespace="PS_WebTools")]
    public partial class stPSfilebag : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool successField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string majormsgField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string minormsgField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string wdirField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool success {
            get {
                return this.successField;
            }
            set {
                if ((this.successField.Equals(value) != true)) {
                    this.successField = value;
                    this.RaisePropertyChanged("success");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string majormsg {
            get {
                return this.majormsgField;
            }
            set {
                if ((object.ReferenceEquals(this.majormsgField, value) != true)) {
                    this.majormsgField = value;
                    this.RaisePropertyChanged("majormsg");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string minormsg {
            get {
                return this.minormsgField;
            }
            set {
                if ((object.ReferenceEquals(this.minormsgField, value) != true)) {
                    this.minormsgField = value;
                    this.RaisePropertyChanged("minormsg");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string wdir {
            get {
                return this.wdirField;
            }
            set {
                if ((object.ReferenceEquals(this.wdirField, value) != true)) {
                    this.wdirField = value;
                    this.RaisePropertyChanged("wdir");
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
}
