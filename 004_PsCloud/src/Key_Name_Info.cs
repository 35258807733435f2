using System.IO;

namespace PsCloud
{
    /// <summary>
    /// A file waiting to be received, from its key after "Data/data/":
    /// &lt;machine id&gt;/&lt;database&gt;/&lt;sender&gt;/&lt;yyyyMMddHHmmss&gt;.zip (or .enc), with its
    /// message beside it as .txt.
    /// </summary>
    public class Key_Name_Info
    {
        public string key;
        public string message = "";
        public string lastModified = "";

        public Key_Name_Info(string k)
        {
            key = k;
        }

        private string part(int n)
        {
            string[] parts = key.Split('/');
            return n < parts.Length ? parts[n] : "";
        }

        public string database()
        {
            return part(1);
        }

        public string from()
        {
            return part(2);
        }

        public bool isFile()
        {
            return key.EndsWith(".zip") || key.EndsWith(".enc");
        }

        public string get_key()
        {
            return "Data/data/" + key;
        }

        public string messageFileName()
        {
            return Path.ChangeExtension(get_key(), ".txt");
        }
    }
}
