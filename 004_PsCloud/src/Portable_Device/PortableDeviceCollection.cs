/*
 * Keeps one PortableDevice per device ID that the device manager reports; each Refresh replaces
 * the whole contents.
 */
using System.Collections.ObjectModel;

namespace PsCloud.Portable_Device
{
    public class PortableDeviceCollection : Collection<PortableDevice>
    {
        private readonly PortableDeviceApiLib.PortableDeviceManager _deviceManager;

        public PortableDeviceCollection()
        {
            _deviceManager = new PortableDeviceApiLib.PortableDeviceManager();
        }

        public void Refresh()
        {
            _deviceManager.RefreshDeviceList();
            // The list is rebuilt, so a second Refresh does not list each device twice.
            Clear();
            var devices = new string[1];
            var count = 1U;
            // This first call sets count to the number of devices, which then sizes the array for
            // the second call that fills in the IDs.
            _deviceManager.GetDevices(ref devices[0], ref count);

            devices = new string[count];
            // With zero devices the second call is skipped and the collection stays empty.
            if (devices.Length > 0)
            {
                _deviceManager.GetDevices(ref devices[0], ref count);

                foreach (var deviceId in devices)
                {
                    Add(new PortableDevice(deviceId));
                }
            }
        }
    }
}
