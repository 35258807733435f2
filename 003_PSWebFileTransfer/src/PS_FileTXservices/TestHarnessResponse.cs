namespace PS_WebFileTransfer.PS_FileTXservices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class TestHarnessResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TestHarnessResponse", Namespace="PS_WebTools", Order=0)]
        public PS_WebFileTransfer.PS_FileTXservices.TestHarnessResponseBody Body;
        
        public TestHarnessResponse() {
        }
        
        public TestHarnessResponse(PS_WebFileTransfer.PS_FileTXservices.TestHarnessResponseBody Body) {
            this.Body = Body;
        }
    }
}
