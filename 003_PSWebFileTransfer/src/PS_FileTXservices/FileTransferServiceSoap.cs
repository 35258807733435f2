namespace PS_WebFileTransfer.PS_FileTXservices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="PS_WebTools", ConfigurationName="PS_FileTXservices.FileTransferServiceSoap")]
    public interface FileTransferServiceSoap {

        [System.ServiceModel.OperationContractAttribute(Action="PS_WebTools/TestHarness", ReplyAction="*")]
        PS_WebFileTransfer.PS_FileTXservices.TestHarnessResponse TestHarness(PS_WebFileTransfer.PS_FileTXservices.TestHarnessRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="PS_WebTools/SendTo", ReplyAction="*")]
        PS_WebFileTransfer.PS_FileTXservices.SendToResponse SendTo(PS_WebFileTransfer.PS_FileTXservices.SendToRequest request);
    }
}
