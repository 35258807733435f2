namespace PS_WebFileTransfer.PS_FileTXservices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class TestHarnessRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TestHarness", Namespace="PS_WebTools", Order=0)]
        public PS_WebFileTransfer.PS_FileTXservices.TestHarnessRequestBody Body;
        
        public TestHarnessRequest() {
        }
        
        public TestHarnessRequest(PS_WebFileTransfer.PS_FileTXservices.TestHarnessRequestBody Body) {
            this.Body = Body;
        }
    }
}
