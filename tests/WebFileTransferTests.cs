/*
 * Each test hosts the transfer service on a free localhost port, with its own store folder and
 * password, and clears errHandler's static messages. The program's private sendOps is then called
 * by reflection, with command-line arguments and a SOAP client at that address. Results are read
 * from the store folder and from errHandler's caption, majormsg and minormsg. Dispose closes the
 * host and deletes the folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using PS_WebFileTransfer;
using PS_WebFileTransfer.PS_FileTXservices;
using Xunit;

namespace FrontEnd.Tests
{
    /// <summary>
    /// sendOps as Main calls it, with a client pointed at the stand-in service hosted here.
    /// </summary>
    public class WebFileTransferTests : IDisposable
    {
        const string password = "SERVICE_PASSWORD_PLACEHOLDER";
        readonly TestFolder folder = new TestFolder();
        readonly string store;
        readonly string address = "http://localhost:" + TestFolder.FreePort() + "/FileTransferService.asmx";
        readonly ServiceHost host;

        public WebFileTransferTests()
        {
            store = Path.Combine(folder.Path, "store");
            // The store folder is not created here; a later test checks it is still absent after
            // failed commands.
            host = FileTransferService.FileTransferService.start(address, store, password);
            // errHandler keeps its messages statically, so they are cleared before each test.
            errHandler.reset();
        }

        bool sendOps(string pass, params string[] args)
        {
            // A plain BasicHttpBinding client at the test address replaces whatever endpoint the
            // program would configure.
            FileTransferServiceSoapClient client = new FileTransferServiceSoapClient(new BasicHttpBinding(), new EndpointAddress(address));
            MethodInfo send = typeof(errHandler).Assembly.GetType("PS_WebFileTransfer.Program").GetMethod("sendOps", BindingFlags.NonPublic | BindingFlags.Static);
            return (bool)send.Invoke(null, new object[] { args, pass, client });
        }

        [Fact]
        public void Support_send_stores_the_survey_file_under_the_licensee_In_folder()
        {
            string survey = Path.Combine(folder.Path, "abc");
            // The path is given without extension. A support send adds ".PS_Support" and stores
            // the file under <licensee>/In. The bytes 0 and 255 check that binary content arrives
            // unchanged.
            File.WriteAllBytes(survey + ".PS_Support", new byte[] { 0, 1, 2, 250, 255 });
            Assert.True(sendOps(password, "send", survey, "support", "for", "acme"));
            Assert.Equal(new byte[] { 0, 1, 2, 250, 255 }, File.ReadAllBytes(Path.Combine(store, "acme", "In", "abc.PS_Support")));
        }

        [Fact]
        public void Data_send_stores_the_file_in_the_folder()
        {
            string data = folder.File("results.dat", "1,2,3");
            // A data send uses the path as given and stores the file directly under the licensee's
            // folder.
            Assert.True(sendOps(password, "send", data, "data", "for", "acme"));
            Assert.Equal("1,2,3", File.ReadAllText(Path.Combine(store, "acme", "results.dat")));
        }

        [Fact]
        public void Bad_commands_fail_with_their_texts_before_sending()
        {
            string survey = Path.Combine(folder.Path, "abc");
            Assert.False(sendOps(password, "send", survey, "support", "for", "acme"));
            // A missing support file sets only the major message; the caption stays empty.
            Assert.Equal(survey + ".PS_Support does not exist", errHandler.majormsg);
            Assert.Equal("", errHandler.caption);

            File.WriteAllText(survey + ".PS_Support", "x");
            Assert.False(sendOps(password, "send", survey, "support", "to", "acme"));
            // The word after the kind must be "for".
            Assert.Equal("Expected 'for'", errHandler.majormsg);

            Assert.False(sendOps(password, "send", survey, "backup", "for", "acme"));
            Assert.Equal("Expected 'support' or 'data'", errHandler.majormsg);
            Assert.Equal("Command line Error", errHandler.caption);

            errHandler.reset();
            // Too few arguments is also a command line error, and nothing reaches the store.
            Assert.False(sendOps(password, "send", survey));
            Assert.Equal("Command line Error", errHandler.caption);
            Assert.False(Directory.Exists(store));
        }

        [Fact]
        public void A_refused_password_brings_the_server_messages()
        {
            string data = folder.File("results.dat", "1,2,3");
            // A wrong password is refused by the server. Its two messages come back as major and
            // minor texts under the "Transmission Error" caption.
            Assert.False(sendOps("wrong", "send", data, "data", "for", "acme"));
            Assert.Equal("Transmission Error", errHandler.caption);
            Assert.Equal("Access denied", errHandler.majormsg);
            Assert.Equal("The service password was refused", errHandler.minormsg);
        }

        public void Dispose()
        {
            // The host is closed before its store folder is deleted.
            host.Close();
            folder.Dispose();
        }
    }
}
