using System.IO;

namespace PsCloud
{
    public static class FileUtils
    {
        /// <summary>
        /// Deletes the fixed temp files that listing and receiving leave behind.
        /// </summary>
        public static void CleanDebugFiles()
        {
            foreach (string f in new string[] { HelperFunctions.MessageFileTempSave(), HelperFunctions.ReceivedFileTempSave() })
            {
                if (File.Exists(f))
                    File.Delete(f);
            }
        }
    }
}
