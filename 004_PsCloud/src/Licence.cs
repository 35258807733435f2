using System.IO;

namespace PsCloud
{
    public static partial class HelperFunctions
    {
        public static string Lic_Organisation = "";
        public static string Lic_Person = "";
        public static string Lic_ExpiryDate = "";
        public static string Lic_Machine = "";

        /// <summary>
        /// Reads the downloaded licence, one field a line in Const's LicenceIndex order. With no
        /// licence file the fields are empty.
        /// </summary>
        public static void LoadLicense()
        {
            Lic_Organisation = Lic_Person = Lic_ExpiryDate = Lic_Machine = "";
            if (!File.Exists(LicenceFile()))
                return;
            string[] fields = File.ReadAllLines(LicenceFile());
            Lic_Organisation = fields[Const.ORGANISATION];
            Lic_Person = fields[Const.PERSON];
            Lic_ExpiryDate = fields[Const.EXPIRY];
            Lic_Machine = fields[Const.MACHINE];
        }
    }
}
