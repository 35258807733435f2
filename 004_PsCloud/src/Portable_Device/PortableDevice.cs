/*
 * Holds a portable device's id, set once by the constructor.
 */
namespace PsCloud.Portable_Device
{
    public class PortableDevice
    {
        public string DeviceId;

        public PortableDevice(string deviceId)
        {
            DeviceId = deviceId;
        }
    }
}
