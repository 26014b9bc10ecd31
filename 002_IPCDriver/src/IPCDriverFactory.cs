/*
 * Maps an IPCProvider value to a new driver object: a plain IIPC for None, IPCHJ for HJ, the
 * brivilio host class for Brivilio, and null for any other value.
 */
using IPCDriver.Xml;
namespace IPCDriver
{
    public static class IPCDriverFactory
    {
        public static IIPC CreateIPCSDK(IPCProvider provider)
        {
            switch (provider)
            {
                case IPCProvider.None:
                    return new IIPC();
                    
                case IPCProvider.HJ:
                    return new IPCHJ();
                case IPCProvider.Brivilio:
                    return new brivilio.IPCCam360Host();
                default:
                    return null;

            }
        }
    }
}
