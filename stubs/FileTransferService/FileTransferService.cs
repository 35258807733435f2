// Stand-in for the PS file transfer web service (SOAP): it stores what it is sent under a local folder.
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using PS_WebFileTransfer.PS_FileTXservices;

namespace FileTransferService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class FileTransferService : FileTransferServiceSoap
    {
        private readonly string folder;
        private readonly string password;

        public FileTransferService(string folder, string password)
        {
            this.folder = folder;
            this.password = password;
        }

        /// <summary>
        /// Hosts the service at address with basicHttpBinding, large enough for whole files.
        /// </summary>
        public static ServiceHost start(string address, string folder, string password)
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            ServiceHost host = new ServiceHost(new FileTransferService(folder, password), new Uri(address));
            host.AddServiceEndpoint(typeof(FileTransferServiceSoap), binding, "");
            host.Open();
            return host;
        }

        public TestHarnessResponse TestHarness(TestHarnessRequest request)
        {
            stPSfilebag bag = new stPSfilebag();
            bag.success = true;
            return new TestHarnessResponse(new TestHarnessResponseBody(bag));
        }

        /// <summary>
        /// Stores the decoded file as folder/DestinationDir/DestinationFilename.
        /// </summary>
        public SendToResponse SendTo(SendToRequest request)
        {
            SendToRequestBody body = request.Body;
            stPSfilebag bag = new stPSfilebag();
            if (body.Password != password)
            {
                bag.majormsg = "Access denied";
                bag.minormsg = "The service password was refused";
            }
            else
            {
                string dir = Path.Combine(folder, body.DestinationDir);
                Directory.CreateDirectory(dir);
                File.WriteAllBytes(Path.Combine(dir, body.DestinationFilename), Convert.FromBase64String(body.Fstring));
                bag.success = true;
            }
            return new SendToResponse(new SendToResponseBody(bag));
        }

        /// <summary>
        /// Usage: FileTransferService.exe address folder password
        /// </summary>
        static void Main(string[] args)
        {
            start(args[0], args[1], args[2]);
            Console.WriteLine("File transfer stand-in at " + args[0] + ", storing under " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
