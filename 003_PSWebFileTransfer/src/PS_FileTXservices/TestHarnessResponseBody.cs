namespace PS_WebFileTransfer.PS_FileTXservices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="PS_WebTools")]
    public partial class TestHarnessResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public PS_WebFileTransfer.PS_FileTXservices.stPSfilebag TestHarnessResult;
        
        public TestHarnessResponseBody() {
        }
        
        public TestHarnessResponseBody(PS_WebFileTransfer.PS_FileTXservices.stPSfilebag TestHarnessResult) {
            this.TestHarnessResult = TestHarnessResult;
        }
    }
}
