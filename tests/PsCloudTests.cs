/*
 * One class fixture is shared by all tests in the class. It starts a local S3 server on a free
 * port, sets the AWS credentials, region and XDG_DATA_HOME, and points the library's settings at
 * that server. It also creates the licence bucket and two data buckets. Buckets and objects
 * persist between tests, so each send uses its own machine id: sendSurvey checks that exactly one
 * message and two objects are under the recipient's prefix. The tests cover key parsing, JSON,
 * licence loading, contact lookup, survey sending, encryption and device listing.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using Amazon.S3;
using Amazon.S3.Model;
using PsCloud;
using PsCloud.Portable_Device;
using Xunit;

namespace FrontEnd.Tests
{
    /// <summary>
    /// moto_server on 127.0.0.1 stands in for S3; the app folder is under a temporary XDG_DATA_HOME.
    /// </summary>
    public class CloudFixture : IDisposable
    {
        public readonly TestFolder home = new TestFolder();
        public readonly AmazonS3Client s3;
        readonly Process moto;

        public CloudFixture()
        {
            int port = TestFolder.FreePort();
            moto = Process.Start(new ProcessStartInfo("moto_server", "-p " + port) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            // Connects every 200 ms until the server accepts; after 101 failed tries the last
            // SocketException propagates.
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) { if (i == 100) throw; Thread.Sleep(200); }
            }
            Environment.SetEnvironmentVariable("AWS_ACCESS_KEY_ID", "testing");
            Environment.SetEnvironmentVariable("AWS_SECRET_ACCESS_KEY", "testing");
            Environment.SetEnvironmentVariable("AWS_REGION", "us-east-1");
            // The app folder, and with it the licence and key files, is resolved under this
            // temporary home.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home.Path);
            // The sender name set below ends up as a segment of every message key.
            setting("S3ServiceUrl", "http://127.0.0.1:" + port);
            setting("Name", "Sam Sender");
            // Path-style addressing keeps the bucket name out of the host name, which a bare IP
            // endpoint needs.
            s3 = new AmazonS3Client(new AmazonS3Config { ServiceURL = "http://127.0.0.1:" + port, ForcePathStyle = true });
            foreach (string bucket in new string[] { "obneria.pocket-survey.licence", "obneria.acme.data", "obneria.other.data" })
                s3.PutBucket(bucket);
        }

        /// <summary>
        /// Reaches the settings class by name through the aws type's assembly and sets the value in
        /// memory for this process; the name must be an existing setting, otherwise the indexer
        /// throws.
        /// </summary>
        public static void setting(string name, object value)
        {
            ((ApplicationSettingsBase)typeof(aws).Assembly.GetType("PsCloud.Properties.Settings").GetProperty("Default").GetValue(null))[name] = value;
        }

        public void put(string bucket, string key, string text)
        {
            s3.PutObject(new PutObjectRequest { BucketName = bucket, Key = key, ContentBody = text });
        }

        public byte[] get(string bucket, string key)
        {
            // Reads the whole object body into a byte array.
            using (GetObjectResponse r = s3.GetObject(bucket, key))
            using (MemoryStream ms = new MemoryStream())
            {
                r.ResponseStream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public void Dispose()
        {
            moto.Kill();
            home.Dispose();
        }
    }

    public class PsCloudTests : IClassFixture<CloudFixture>
    {
        readonly CloudFixture cloud;

        public PsCloudTests(CloudFixture cloud)
        {
            this.cloud = cloud;
        }

        [Fact]
        public void Key_Name_Info_reads_a_listed_key()
        {
            // The key segments are machine id, survey, sender and timestamp. database() gives the
            // second segment and from() the third. Only the .enc form counts as a file, get_key
            // adds the "Data/data/" prefix, and messageFileName swaps the extension for .txt.
            Key_Name_Info k = new Key_Name_Info("m1/Survey A/Sam/20261214101500.enc");
            Assert.Equal("Survey A", k.database());
            Assert.Equal("Sam", k.from());
            Assert.True(k.isFile());
            Assert.False(new Key_Name_Info("m1/Survey A/Sam/20261214101500.txt").isFile());
            Assert.Equal("Data/data/m1/Survey A/Sam/20261214101500.enc", k.get_key());
            Assert.Equal("Data/data/m1/Survey A/Sam/20261214101500.txt", k.messageFileName());
        }

        [Fact]
        public void Survey_locations_survive_the_JSON_round_trip()
        {
            // Backslashes and embedded quotes must be escaped and restored by the JSON round trip.
            List<SurveyLocation> saved = new List<SurveyLocation> { new SurveyLocation("C:\\Surveys\\A", "A \"one\""), new SurveyLocation("/b", "B") };
            List<SurveyLocation> loaded = JsonHelper.JsonDeserialize<List<SurveyLocation>>(JsonHelper.JsonSerializer(saved));
            Assert.Equal(new string[] { "C:\\Surveys\\A|A \"one\"", "/b|B" }, loaded.Select(s => s.location + "|" + s.surveyName).ToArray());
        }

        [Fact]
        public void LoadLicense_reads_the_licence_file_or_leaves_the_fields_empty()
        {
            // With no licence file, loading leaves the organisation empty.
            File.Delete(HelperFunctions.LicenceFile());
            HelperFunctions.LoadLicense();
            Assert.Equal("", HelperFunctions.Lic_Organisation);

            cloud.home.File("Pocket-Survey/PstM.lic", "Windows\r\nAcme\r\nAnn Smith\r\nSURVEY-PC\r\n2\r\n31/12/2027\r\nm1\r\n");
            HelperFunctions.LoadLicense();
            // These fields come from the file's second, third, sixth and fourth lines in turn.
            Assert.Equal(new string[] { "Acme", "Ann Smith", "31/12/2027", "SURVEY-PC" },
                new string[] { HelperFunctions.Lic_Organisation, HelperFunctions.Lic_Person, HelperFunctions.Lic_ExpiryDate, HelperFunctions.Lic_Machine });
        }

        [Fact]
        public void getContactInformation_gives_the_users_of_the_organisation_and_awsFileExists_matches()
        {
            cloud.put("obneria.pocket-survey.licence", "m1.lic", "Windows\r\nAcme\r\nAnn Smith\r\nPC-1\r\n2\r\n31/12/2027\r\nm1");
            cloud.put("obneria.pocket-survey.licence", "m2.lic", "Windows\r\nOther\r\nBob Jones\r\nPC-2\r\n2\r\n31/12/2027\r\nm2");
            List<user> users = aws.getContactInformation("Acme");
            // Only the licence whose second line matches the organisation is returned. Its name,
            // machine name and machine id come from lines three, four and seven.
            Assert.Equal(new string[] { "Ann Smith|Acme|PC-1|m1" }, users.Select(u => u.name + "|" + u.company + "|" + u.machineName + "|" + u.machineid).ToArray());

            // STARTS_WITH matches "m1" as a prefix of "m1.lic", while EXACT_MATCH needs the whole
            // key.
            Assert.True(aws.awsFileExists("obneria.pocket-survey.licence", "m1", aws.STARTS_WITH));
            Assert.False(aws.awsFileExists("obneria.pocket-survey.licence", "m1", Const.EXACT_MATCH));
            Assert.True(aws.awsFileExists("obneria.pocket-survey.licence", "m1.lic", Const.EXACT_MATCH));
        }

        string sendSurvey(string machineId, bool encrypt)
        {
            // The survey is a folder with a sibling .Q file, a CONFIG file and DATA/OUT and
            // LOOKUPS subfolders.
            string survey = Path.Combine(cloud.home.Path, "surveys", "Survey A");
            cloud.home.File("surveys/Survey A.Q", "design");
            cloud.home.File("surveys/Survey A/Survey.CONFIG", "config");
            cloud.home.File("surveys/Survey A/DATA/OUT/d1.dat", "data one");
            cloud.home.File("surveys/Survey A/LOOKUPS/l1.lkp", "lookup");
            user to = new user { company = "Acme", machineid = machineId, name = "Ann Smith" };
            // With these flags the lookup file is left out, as the zip checks show.
            Assert.True(aws.sendFileToUser(to, "Survey A", survey, "hello", true, false, true, encrypt));

            // Sends for the recipient land in the company's data bucket under Data/data/<machine
            // id>/.
            ListObjectsResponse listed = cloud.s3.ListObjects(new ListObjectsRequest { BucketName = "obneria.acme.data", Prefix = "Data/data/" + machineId + "/" });
            string message = Assert.Single(listed.S3Objects, o => o.Key.EndsWith(".txt")).Key;
            // The message key is survey, sender name and a 14-digit stamp with .txt; its body is
            // the message text.
            Assert.Matches("^Data/data/" + machineId + "/Survey A/Sam Sender/[0-9]{14}\\.txt$", message);
            Assert.Equal("hello", System.Text.Encoding.UTF8.GetString(cloud.get("obneria.acme.data", message)));
            Assert.Equal(2, listed.S3Objects.Count);
            // The payload shares the message key's stem, with .enc or .zip for encrypted or plain.
            return Path.ChangeExtension(message, encrypt ? ".enc" : ".zip");
        }

        static string[] entries(byte[] zip)
        {
            using (ZipArchive archive = new ZipArchive(new MemoryStream(zip)))
                return archive.Entries.Select(e => e.FullName + "=" + new StreamReader(e.Open()).ReadToEnd()).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void A_send_stores_the_zip_of_the_chosen_parts_and_the_message()
        {
            string key = sendSurvey("m1", false);
            // The .Q file is stored as ".Q" and DATA/OUT content moves to DATA/IN.
            Assert.Equal(new string[] { ".Q=design", "DATA/IN/d1.dat=data one", "Survey.CONFIG=config" }, entries(cloud.get("obneria.acme.data", key)));
        }

        [Fact]
        public void A_data_send_fails_when_the_survey_has_no_DATA_OUT()
        {
            // This survey has only a CONFIG file, so the data send fails and nothing is uploaded
            // under its id.
            string survey = Path.GetDirectoryName(cloud.home.File("empty/Survey B/Survey.CONFIG", "config"));
            user to = new user { company = "Acme", machineid = "m5" };
            Assert.False(aws.sendFileToUser(to, "Survey B", survey, "hello", true, false, false, false));
            Assert.Empty(cloud.s3.ListObjects(new ListObjectsRequest { BucketName = "obneria.acme.data", Prefix = "Data/data/m5/" }).S3Objects);
        }

        [Fact]
        public void An_encrypted_send_needs_the_recipients_public_key_and_opens_with_its_private_key()
        {
            user to = new user { company = "Acme", machineid = "nokey" };
            // Without a Keys/<machine id>.pub object the encrypted send fails.
            Assert.False(aws.sendFileToUser(to, "Survey A", cloud.home.Path, "hello", false, false, false, true));

            using (RSACryptoServiceProvider keys = new RSACryptoServiceProvider(2048))
            {
                // The public key goes where the sender looks it up. The private key goes into the
                // shared app folder, so RSA.decrypt below can open the payload.
                cloud.put("obneria.acme.data", "Keys/m3.pub", keys.ToXmlString(false));
                cloud.home.File("Pocket-Survey/PstM.key", keys.ToXmlString(true));
            }
            string key = sendSurvey("m3", true);
            Assert.Equal(new string[] { ".Q=design", "DATA/IN/d1.dat=data one", "Survey.CONFIG=config" }, entries(PsCloud.RSA.decrypt(cloud.get("obneria.acme.data", key))));
        }

        [Fact]
        public void Refresh_lists_the_connected_devices()
        {
            // With the variable unset, Refresh finds no devices; after it is set, the one id comes
            // back as the device's DeviceId.
            Environment.SetEnvironmentVariable("PORTABLE_DEVICES", null);
            PortableDeviceCollection devices = new PortableDeviceCollection();
            devices.Refresh();
            Assert.Empty(devices);

            Environment.SetEnvironmentVariable("PORTABLE_DEVICES", "\\\\?\\usb#vid_1");
            devices.Refresh();
            Assert.Equal("\\\\?\\usb#vid_1", Assert.Single(devices).DeviceId);
        }
    }
}
