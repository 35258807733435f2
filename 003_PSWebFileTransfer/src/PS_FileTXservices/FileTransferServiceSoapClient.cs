namespace PS_WebFileTransfer.PS_FileTXservices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FileTransferServiceSoapClient : System.ServiceModel.ClientBase<PS_WebFileTransfer.PS_FileTXservices.FileTransferServiceSoap>, PS_WebFileTransfer.PS_FileTXservices.FileTransferServiceSoap {
        
        public FileTransferServiceSoapClient() {
        }
        
        public FileTransferServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FileTransferServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FileTransferServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FileTransferServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PS_WebFileTransfer.PS_FileTXservices.TestHarnessResponse PS_WebFileTransfer.PS_FileTXservices.FileTransferServiceSoap.TestHarness(PS_WebFileTransfer.PS_FileTXservices.TestHarnessRequest request) {
            return base.Channel.TestHarness(request);
        }
        
        public PS_WebFileTransfer.PS_FileTXservices.stPSfilebag TestHarness() {
            PS_WebFileTransfer.PS_FileTXservices.TestHarnessRequest inValue = new PS_WebFileTransfer.PS_FileTXservices.TestHarnessRequest();
            inValue.Body = new PS_WebFileTransfer.PS_FileTXservices.TestHarnessRequestBody();
            PS_WebFileTransfer.PS_FileTXservices.TestHarnessResponse retVal = ((PS_WebFileTransfer.PS_FileTXservices.FileTransferServiceSoap)(this)).TestHarness(inValue);
            return retVal.Body.TestHarnessResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PS_WebFileTransfer.PS_FileTXservices.SendToResponse PS_WebFileTransfer.PS_FileTXservices.FileTransferServiceSoap.SendTo(PS_WebFileTransfer.PS_FileTXservices.SendToRequest request) {
            return base.Channel.SendTo(request);
        }
        
        public PS_WebFileTransfer.PS_FileTXservices.stPSfilebag SendTo(string Password, string Fstring, string DestinationDir, string DestinationFilename) {
            PS_WebFileTransfer.PS_FileTXservices.SendToRequest inValue = new PS_WebFileTransfer.PS_FileTXservices.SendToRequest();
            inValue.Body = new PS_WebFileTransfer.PS_FileTXservices.SendToRequestBody();
            inValue.Body.Password = Password;
            inValue.Body.Fstring = Fstring;
            inValue.Body.DestinationDir = DestinationDir;
            inValue.Body.DestinationFilename = DestinationFilename;
            PS_WebFileTransfer.PS_FileTXservices.SendToResponse retVal = ((PS_WebFileTransfer.PS_FileTXservices.FileTransferServiceSoap)(this)).SendTo(inValue);
            return retVal.Body.SendToResult;
        }
    }
}
