/*
 * Checks the driver layer without cameras. It covers the XML text the request classes produce, the
 * layout of structs marshalled from native memory in both the HJ and the Brivilio definitions, and
 * the driver IPCDriverFactory returns for each provider. Marshalling is tested by writing known
 * bytes into zeroed native memory with FromNative and reading back the field they should land in.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using IPCDriver;
using IPCDriver.Xml;
using Xunit;
using Brivilio = IPCDriver.brivilio;

namespace IPCTests
{
    /// <summary>
    /// The requests the drivers hand to the native libraries, and the driver each provider gets.
    /// </summary>
    public class DriverTests
    {
        const string Decl = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";

        [Fact]
        public void LoginAndVideoRequestsSerializeToTheConfigXml()
        {
            var login = new XmlLogin { deviceid = "HJ0001", user = "admin", password = "pw", address = "127.0.0.1", port = 80, stream = 0 };
            // link is never set, yet it is serialized as 0 between port and stream.
            Assert.Equal(Decl + "<config><deviceid>HJ0001</deviceid><user>admin</user><password>pw</password><address>127.0.0.1</address>" +
                "<port>80</port><link>0</link><stream>0</stream></config>", login.GetXmlText());

            var video = new XmlRequestVideo { deviceid = "HJ0001", channel = 0, stream = 2 };
            video.display.window = 1234;
            video.display.open = 1;
            Assert.Equal(Decl + "<config><deviceid>HJ0001</deviceid><channel>0</channel><stream>2</stream>" +
                "<display><window>1234</window><open>1</open></display></config>", video.GetXmlText());
        }

        [Fact]
        public void ControlDeviceHeadAndPtzBodyCarryTheCodes()
        {
            var head = new XmlControlDevice { deviceid = "HJ0001", type = (int)DeviceControlType.E_DeviceControl_Code_PTZ, subtype = 0 };
            Assert.Equal(Decl + "<config><deviceid>HJ0001</deviceid><type>2</type><subtype>0</subtype></config>", head.GetXmlText());

            var body = new XmlPTZ { ActionType = (int)PTZActionType.LeftUp, SpeedX = 3, SpeedY = 4, Preset = 1 };
            // LeftUp serializes as type 5, and the unset channel appears as 0 between y and
            // preset.
            Assert.Equal(Decl + "<config><type>5</type><x>3</x><y>4</y><channel>0</channel><preset>1</preset></config>", body.GetXmlText());
        }

        /// <summary>A struct marshalled from native memory that holds the given bytes at the given offset.</summary>
        static T FromNative<T>(int offset, byte[] bytes)
        {
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)));
            try
            {
                // AllocHGlobal does not clear memory, so zeros are written first to make every
                // other field of the struct predictable.
                Marshal.Copy(new byte[Marshal.SizeOf(typeof(T))], 0, p, Marshal.SizeOf(typeof(T)));
                Marshal.Copy(bytes, 0, p + offset, bytes.Length);
                // PtrToStructure copies the struct out, so the memory can be freed in finally.
                return (T)Marshal.PtrToStructure(p, typeof(T));
            }
            finally { Marshal.FreeHGlobal(p); }
        }

        [Fact]
        public void FramesMacsAndListsMarshalWhole()
        {
            var payload = new byte[] { 1, 0, 2, 0, 3 };
            // The payload is placed just past the head, so frameBuf must start right where
            // FrameHead ends, in both layouts.
            Assert.Equal(payload, FromNative<FrameData>(Marshal.SizeOf(typeof(FrameHead)), payload).frameBuf.Take(5));
            Assert.Equal(payload, FromNative<Brivilio.FrameData>(Marshal.SizeOf(typeof(Brivilio.FrameHead)), payload).frameBuf.Take(5));

            var mac = new byte[] { 0, 0x1a, 0, 0x2b, 0x3c, 0x4d };
            // Offset 80 is where the MAC array must begin in both BCASTPARAM layouts, and all six
            // bytes, zeros included, must come back.
            Assert.Equal(mac, FromNative<BCASTPARAM>(80, mac).szMacAddr);
            Assert.Equal(mac, FromNative<Brivilio.BCASTPARAM>(80, mac).szMacAddr);

            var ssid = Encoding.ASCII.GetBytes("net2");
            // The list starts with a 4-byte field, so the ssid lands at the start of the second
            // entry; the fixed array holds 50 entries.
            var wifi = FromNative<STRU_WIFI_SEARCH_RESULT_LIST>(4 + Marshal.SizeOf(typeof(STRU_WIFI_SEARCH_RESULT)), ssid).wifi;
            Assert.Equal(new object[] { 50, "net2" }, new object[] { wifi.Length, wifi[1].ssid });
            var wifi2 = FromNative<Brivilio.STRU_WIFI_SEARCH_RESULT_LIST>(4 + Marshal.SizeOf(typeof(Brivilio.STRU_WIFI_SEARCH_RESULT)), ssid).wifi;
            Assert.Equal(new object[] { 50, "net2" }, new object[] { wifi2.Length, wifi2[1].ssid });

            // The name is placed at the offset the test gives for the second record, and the fixed
            // array holds 1000 entries.
            var files = FromNative<Brivilio.CamaraDefine.STRU_RECORD_FILE_LIST>(20 + 144 + 8, Encoding.ASCII.GetBytes("b.rec")).recordFile;
            Assert.Equal(new object[] { 1000, "b.rec" }, new object[] { files.Length, files[1].szFileName });
        }

        [Fact]
        public void FactoryGivesEachProviderItsDriver()
        {
            Assert.IsType<IPCHJ>(IPCDriverFactory.CreateIPCSDK(IPCProvider.HJ));
            // Uniview is served by the Brivilio IPCCam360Host, None gets a driver that reports
            // None, and Onvif gets null.
            Assert.IsType<IPCDriver.brivilio.IPCCam360Host>(IPCDriverFactory.CreateIPCSDK(IPCProvider.Uniview));
            Assert.Equal(IPCProvider.None, IPCDriverFactory.CreateIPCSDK(IPCProvider.None).IPCProvider);
            Assert.Null(IPCDriverFactory.CreateIPCSDK(IPCProvider.Onvif));
        }
    }
}
