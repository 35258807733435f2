/*
 * Gives this computer's UUID from a WMI query, running the query anew on each read, with no
 * caching.
 */
using System.Management;

namespace PsCloud
{
    public static class UserInformation
    {
        /// <summary>
        /// This computer's id, read from WMI (Windows only).
        /// </summary>
        public static string MachineId
        {
            get
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT UUID FROM Win32_ComputerSystemProduct");
                foreach (ManagementObject product in searcher.Get())
                {
                    // The first product found ends the search; with none, the result is empty.
                    return product["UUID"].ToString();
                }
                return "";
            }
        }
    }
}
