using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Amazon.S3;
using Amazon.S3.Model;

namespace PsCloud
{
    /// <summary>
    /// The cloud storage: the licences in Const.licencebucket, and each organisation's own bucket
    /// holding the files sent to its machines under Data/data/&lt;machine id&gt;/ and their public
    /// keys under Keys/.
    /// </summary>
    public static class aws
    {
        public const int STARTS_WITH = Const.STARTS_WITH;

        private static readonly AmazonS3Client client = newClient();

        /// <summary>
        /// Credentials come from the SDK's own chain; the S3ServiceUrl setting, when not empty,
        /// points at another S3 service than AWS's own.
        /// </summary>
        private static AmazonS3Client newClient()
        {
            AmazonS3Config config = new AmazonS3Config();
            config.ForcePathStyle = true;
            if (PsCloud.Properties.Settings.Default.S3ServiceUrl != "")
                config.ServiceURL = PsCloud.Properties.Settings.Default.S3ServiceUrl;
            return new AmazonS3Client(config);
        }

        public static string companyDataInBucket(string organisation)
        {
            return "obneria." + organisation.ToLower() + ".data";
        }

        /// <summary>
        /// match is Const.EXACT_MATCH or Const.STARTS_WITH.
        /// </summary>
        public static bool awsFileExists(string bucket, string key, int match)
        {
            ListObjectsRequest request = new ListObjectsRequest();
            request.BucketName = bucket;
            request.Prefix = key;
            foreach (S3Object o in client.ListObjects(request).S3Objects)
            {
                if (match == STARTS_WITH || o.Key == key)
                    return true;
            }
            return false;
        }

        public static void saveS3Object(string file, string bucket, string key)
        {
            using (GetObjectResponse response = client.GetObject(bucket, key))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                response.WriteResponseStreamToFile(file);
            }
        }

        private static string getS3Text(string bucket, string key)
        {
            using (GetObjectResponse response = client.GetObject(bucket, key))
            using (StreamReader reader = new StreamReader(response.ResponseStream))
            {
                return reader.ReadToEnd();
            }
        }

        public static void putS3Text(string bucket, string key, string text)
        {
            PutObjectRequest request = new PutObjectRequest();
            request.BucketName = bucket;
            request.Key = key;
            request.ContentBody = text;
            client.PutObject(request);
        }

        /// <summary>
        /// The licences of the organisation, each as a user to send to; null when the lookup
        /// fails.
        /// </summary>
        public static List<user> getContactInformation(string organisation)
        {
            try
            {
                List<user> users = new List<user>();
                ListObjectsRequest request = new ListObjectsRequest();
                request.BucketName = Const.licencebucket;
                ListObjectsResponse response;
                do
                {
                    response = client.ListObjects(request);
                    foreach (S3Object o in response.S3Objects)
                    {
                        request.Marker = o.Key;
                        if (!o.Key.EndsWith(".lic"))
                            continue;
                        string[] fields = getS3Text(Const.licencebucket, o.Key).Split(new string[] { Const.nl, "\n" }, StringSplitOptions.None);
                        if (fields[Const.ORGANISATION] == organisation)
                        {
                            user u = new user();
                            u.name = fields[Const.PERSON];
                            u.company = fields[Const.ORGANISATION];
                            u.machineName = fields[Const.MACHINE];
                            u.machineid = fields[Const.MACHINE_ID];
                            users.Add(u);
                        }
                    }
                } while (response.IsTruncated);
                return users;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// What waits for this machine in the organisation's bucket; null when the listing fails.
        /// </summary>
        public static ListObjectsResponse awsListFilesToReceive(string organisation)
        {
            try
            {
                ListObjectsRequest request = new ListObjectsRequest();
                request.BucketName = companyDataInBucket(organisation);
                request.Prefix = "Data/data/" + UserInformation.MachineId + "/";
                return client.ListObjects(request);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Zips the chosen parts of the survey at location and stores the zip (.enc when
        /// encrypted for the user's public key) and the message beside it (.txt) as
        /// Data/data/&lt;machine id&gt;/&lt;database&gt;/&lt;sender&gt;/&lt;yyyyMMddHHmmss&gt;.
        /// True when both are stored.
        /// </summary>
        public static bool sendFileToUser(user user, string database, string location, string message, bool data, bool lookups, bool qfile, bool encrypt)
        {
            try
            {
                byte[] zip;
                using (MemoryStream ms = new MemoryStream())
                {
                    using (ZipArchive archive = new ZipArchive(ms, ZipArchiveMode.Create))
                    {
                        if (data)
                            addFiles(archive, location + "\\DATA\\OUT", "DATA/IN/");
                        if (qfile)
                        {
                            archive.CreateEntryFromFile(location + ".Q", ".Q");
                            archive.CreateEntryFromFile(location + "\\Survey.CONFIG", "Survey.CONFIG");
                        }
                        if (lookups)
                            addFiles(archive, location + "\\LOOKUPS", "LOOKUPS/");
                    }
                    zip = ms.ToArray();
                }

                string bucket = companyDataInBucket(user.company);
                string key = "Data/data/" + user.machineid + "/" + database + "/" + PsCloud.Properties.Settings.Default.Name + "/" + DateTime.Now.ToString("yyyyMMddHHmmss");
                string extension = ".zip";
                if (encrypt)
                {
                    zip = RSA.encrypt(zip, getS3Text(bucket, RSA.PublicKeyName(user.machineid)));
                    extension = ".enc";
                }

                PutObjectRequest request = new PutObjectRequest();
                request.BucketName = bucket;
                request.Key = key + extension;
                request.InputStream = new MemoryStream(zip);
                client.PutObject(request);
                putS3Text(bucket, key + ".txt", message);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A missing folder throws, which fails the send.
        /// </summary>
        private static void addFiles(ZipArchive archive, string folder, string entryFolder)
        {
            foreach (string f in Directory.GetFiles(folder))
            {
                archive.CreateEntryFromFile(f, entryFolder + Path.GetFileName(f));
            }
        }

        /// <summary>
        /// Downloads key to tempZip, decrypts it when it was sent encrypted, extracts each entry
        /// into the survey at location (the .Q entry beside it as location.Q), then deletes the
        /// file and its message from the bucket. True when all that is done.
        /// </summary>
        public static bool receiveFileFromUser(string location, string tempZip, string organisation, string key, string from, string surveyName, ProgressWindow progressWindow)
        {
            try
            {
                string bucket = companyDataInBucket(organisation);
                progressWindow.UpdateProgress("Downloading '" + surveyName + "' files from " + from);
                saveS3Object(tempZip, bucket, key);
                if (key.EndsWith(".enc"))
                    File.WriteAllBytes(tempZip, RSA.decrypt(File.ReadAllBytes(tempZip)));

                progressWindow.UpdateProgress("Extracting '" + surveyName + "' files");
                using (ZipArchive archive = ZipFile.OpenRead(tempZip))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string file = entry.FullName == ".Q" ? location + ".Q" : location + "\\" + entry.FullName;
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        entry.ExtractToFile(file, true);
                    }
                }

                client.DeleteObject(bucket, key);
                client.DeleteObject(bucket, Path.ChangeExtension(key, ".txt"));
                progressWindow.UpdateProgress("'" + surveyName + "' files received");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
