namespace PS_WebFileTransfer.PS_FileTXservices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendToResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendToResponse", Namespace="PS_WebTools", Order=0)]
        public PS_WebFileTransfer.PS_FileTXservices.SendToResponseBody Body;
        
        public SendToResponse() {
        }
        
        public SendToResponse(PS_WebFileTransfer.PS_FileTXservices.SendToResponseBody Body) {
            this.Body = Body;
        }
    }
}
