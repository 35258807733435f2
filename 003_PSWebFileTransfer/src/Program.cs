/*
 * Parses the command line, sends a local file to the remote transfer service and reports the
 * result in a message box. Main picks sendOps or receiveOps from the first argument. sendOps
 * checks the remaining arguments, Base64-encodes the file with File2str and calls SendTo on the
 * shared client. Failures are written into the static errHandler fields, which Main then shows.
 */
namespace PS_WebFileTransfer
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    using PS_WebFileTransfer.PS_FileTXservices;

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool OpsSucceeded = true;    // Assume all OK.

            string Password = "SERVICE_PASSWORD_PLACEHOLDER";
            // Clears the shared error text so that show() displays only what this run sets.
            errHandler.reset();

            PS_FileTXservices.FileTransferServiceSoapClient InstTX = new PS_FileTXservices.FileTransferServiceSoapClient();

            //--- FT Sanity Check ---
            if (args.Length < 1)
            {
                errHandler.caption = "Command line Error";
                errHandler.majormsg = "Missing Command line.\n\nExamples:\n\tsend <surveyname> support for <licensee>\n\tsend <surveyname> data for <licensee>";
                errHandler.show();
                return;
            }
            //--- Perform FT Operations ---
            switch (args[0])
            {
                // Success can only come from sendOps, which needs at least five arguments, so the
                // completion message's args[1] is always present.
                case "send":
                    OpsSucceeded = sendOps(args, Password, InstTX);
                    break;
                // receiveOps always returns false, so this path always ends in the error box.
                case "receive":
                    OpsSucceeded = receiveOps(args, Password, InstTX);
                    break;
                default:
                    errHandler.caption = "Command line Error";
                    errHandler.majormsg = "Expected 'send' or 'receive'";
                    OpsSucceeded = false;
                    break;
            }
            //--- Display Filetransfer Results and Exit ---
            if (!OpsSucceeded)
                errHandler.show();
            else
                MessageBox.Show(args[0]+" "+args[1]+" completed", "INFORMATION");
        }
        //--- Shared Code Tools ---

        static bool sendOps(string[] Args, string Password, PS_FileTXservices.FileTransferServiceSoapClient InstTX)
        {
            string FEname;   // File Explorer spec
            string DestinationDir;
            bool OpsValid = true;
            //--- Check command line for valid ops ---
            if (Args.Length < 5)
            {
                errHandler.caption = "Command line Error";
                errHandler.majormsg = "Incomplete Command line.\n\nExamples:\n\tsend <surveyname> support for <licensee>\n\tsend <surveyname> data for <licensee>";
                // Covers the five words in "send <surveyname> support for <licensee>".
                return false; // hard failure - fewer than Args[0 to 4]
            }
            switch (Args[2])
            {
                // Example: "send s1 support for acme" gives FEname "s1.PS_Support" and
                // DestinationDir "acme/In".
                case "support":
                    FEname = Args[1] + ".PS_Support";
                    DestinationDir = Args[4] + "/In";
                    // A missing file is a soft failure: caption stays empty and the "for" word is
                    // not checked.
                    if (!File.Exists(FEname))
                    {
                        errHandler.majormsg = FEname +" does not exist";
                        OpsValid = false;
                    }
                    else if (Args[3] != "for")
                    {
                        errHandler.caption = "Command line Error";
                        errHandler.majormsg = "Expected 'for'";
                        return false; // hard failure - Bad Args[3, 4, or 5]
                    }
                    break;
                case "data":
                    // Args[1] is used as the path as given, and Args[4] as the directory; Args[3]
                    // is not checked in this case.
                    FEname = Args[1];
                    DestinationDir = Args[4];
                    break;
                default:
                    errHandler.caption = "Command line Error";
                    errHandler.majormsg = "Expected 'support' or 'data'";
                    return false; // hard failure - Bad Args[2]
            }
            if (!OpsValid) return false;

            //--- Transfer File To Remote File ---
            String estring;
            estring = File2str(FEname);

            // This runs after File2str, which needed the full path; only the bare name such as
            // "s1.PS_Support" is sent.
            FEname = Path.GetFileName(FEname);

            PS_FileTXservices.stPSfilebag rxPSfilebag = InstTX.SendTo(Password, estring, DestinationDir, FEname);
            // The service's own messages go into errHandler so that Main's show() displays them.
            if (!rxPSfilebag.success)
            {
                errHandler.caption = "Transmission Error";
                errHandler.majormsg = rxPSfilebag.majormsg;
                errHandler.minormsg = rxPSfilebag.minormsg;
            }

            return rxPSfilebag.success;
        }

        static bool receiveOps(string[] args, string password, PS_FileTXservices.FileTransferServiceSoapClient instTX)
        {
            MessageBox.Show("STUB: receiveOps");
            return false;
        }
        //--------Get FileEntry String----------------
        static string File2str(string FEname)
        {
            // Loads the whole file into memory. Base64 turns each 3 bytes into 4 characters, so a
            // 300-byte file becomes 400 characters.
            byte[] binData = File.ReadAllBytes(FEname);
            return Convert.ToBase64String(binData);
        }
    }
}
