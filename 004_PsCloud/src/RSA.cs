using System;
using System.IO;
using System.Security.Cryptography;

namespace PsCloud
{
    /// <summary>
    /// This machine's RSA key pair: the private key stays in the app folder, the public key is
    /// stored as Keys/&lt;machine id&gt;.pub in the organisation's bucket. A file sent encrypted
    /// is: the length of the wrapped AES key (4 bytes), the AES key wrapped with the recipient's
    /// public key, the AES IV (16 bytes), then the AES-encrypted file.
    /// </summary>
    public static class RSA
    {
        public static string PrivateKeyFile()
        {
            return HelperFunctions.appPocketSurveyFolder() + "\\PstM.key";
        }

        public static string PublicKeyName(string machineId)
        {
            return "Keys/" + machineId + ".pub";
        }

        /// <summary>
        /// Makes the key pair once and stores the public key when the pair has just been made or
        /// the bucket lacks it; true when both exist.
        /// </summary>
        public static bool GenKeys()
        {
            try
            {
                bool made = false;
                if (!File.Exists(PrivateKeyFile()))
                {
                    made = true;
                    using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048))
                    {
                        Directory.CreateDirectory(HelperFunctions.appPocketSurveyFolder());
                        File.WriteAllText(PrivateKeyFile(), rsa.ToXmlString(true));
                    }
                }
                string bucket = aws.companyDataInBucket(HelperFunctions.Lic_Organisation);
                string key = PublicKeyName(UserInformation.MachineId);
                if (made || !aws.awsFileExists(bucket, key, Const.EXACT_MATCH))
                {
                    using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                    {
                        rsa.FromXmlString(File.ReadAllText(PrivateKeyFile()));
                        aws.putS3Text(bucket, key, rsa.ToXmlString(false));
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static byte[] encrypt(byte[] data, string publicKey)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            using (Aes aes = Aes.Create())
            using (MemoryStream ms = new MemoryStream())
            {
                rsa.FromXmlString(publicKey);
                byte[] wrappedKey = rsa.Encrypt(aes.Key, true);
                ms.Write(BitConverter.GetBytes(wrappedKey.Length), 0, 4);
                ms.Write(wrappedKey, 0, wrappedKey.Length);
                ms.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Decrypts a file sent to this machine, with its private key.
        /// </summary>
        public static byte[] decrypt(byte[] data)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            using (Aes aes = Aes.Create())
            using (MemoryStream plain = new MemoryStream())
            {
                rsa.FromXmlString(File.ReadAllText(PrivateKeyFile()));
                int wrappedLength = BitConverter.ToInt32(data, 0);
                byte[] wrappedKey = new byte[wrappedLength];
                Array.Copy(data, 4, wrappedKey, 0, wrappedLength);
                byte[] iv = new byte[16];
                Array.Copy(data, 4 + wrappedLength, iv, 0, 16);
                aes.Key = rsa.Decrypt(wrappedKey, true);
                aes.IV = iv;
                int start = 4 + wrappedLength + 16;
                using (CryptoStream cs = new CryptoStream(plain, aes.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(data, start, data.Length - start);
                }
                return plain.ToArray();
            }
        }
    }
}
