namespace PS_WebFileTransfer.PS_FileTXservices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="PS_WebTools")]
    public partial class SendToResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public PS_WebFileTransfer.PS_FileTXservices.stPSfilebag SendToResult;
        
        public SendToResponseBody() {
        }
        
        public SendToResponseBody(PS_WebFileTransfer.PS_FileTXservices.stPSfilebag SendToResult) {
            this.SendToResult = SendToResult;
        }
    }
}
