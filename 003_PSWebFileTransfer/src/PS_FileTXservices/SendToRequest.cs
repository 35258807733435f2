namespace PS_WebFileTransfer.PS_FileTXservices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SendToRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendTo", Namespace="PS_WebTools", Order=0)]
        public PS_WebFileTransfer.PS_FileTXservices.SendToRequestBody Body;
        
        public SendToRequest() {
        }
        
        public SendToRequest(PS_WebFileTransfer.PS_FileTXservices.SendToRequestBody Body) {
            this.Body = Body;
        }
    }
}
