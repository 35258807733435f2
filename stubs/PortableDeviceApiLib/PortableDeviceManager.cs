// Stand-in for Windows' portable device COM library (PortableDeviceApiLib): the connected devices'
// ids are the ';'-separated list in the environment variable PORTABLE_DEVICES.
using System;

namespace PortableDeviceApiLib
{
    public class PortableDeviceManager
    {
        private string[] deviceIds = new string[0];

        public void RefreshDeviceList()
        {
            deviceIds = (Environment.GetEnvironmentVariable("PORTABLE_DEVICES") ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Gives the number of devices, and the first device's id.
        /// </summary>
        public void GetDevices(ref string pPnPDeviceIDs, ref uint pcPnPDeviceIDs)
        {
            pcPnPDeviceIDs = (uint)deviceIds.Length;
            if (deviceIds.Length > 0)
                pPnPDeviceIDs = deviceIds[0];
        }
    }
}
