namespace PS_WebFileTransfer.PS_FileTXservices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="PS_WebTools")]
    public partial class SendToRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Password;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Fstring;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string DestinationDir;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string DestinationFilename;
        
        public SendToRequestBody() {
        }
        
        public SendToRequestBody(string Password, string Fstring, string DestinationDir, string DestinationFilename) {
            this.Password = Password;
            this.Fstring = Fstring;
            this.DestinationDir = DestinationDir;
            this.DestinationFilename = DestinationFilename;
        }
    }
}
