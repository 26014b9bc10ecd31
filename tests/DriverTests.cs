using IPCDriver;
using IPCDriver.Xml;
using Xunit;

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
            Assert.Equal(Decl + "<config><type>5</type><x>3</x><y>4</y><channel>0</channel><preset>1</preset></config>", body.GetXmlText());
        }

        [Fact]
        public void FactoryGivesEachProviderItsDriver()
        {
            Assert.IsType<IPCHJ>(IPCDriverFactory.CreateIPCSDK(IPCProvider.HJ));
            Assert.IsType<IPCDriver.brivilio.IPCCam360Host>(IPCDriverFactory.CreateIPCSDK(IPCProvider.Uniview));
            Assert.Equal(IPCProvider.None, IPCDriverFactory.CreateIPCSDK(IPCProvider.None).IPCProvider);
            Assert.Null(IPCDriverFactory.CreateIPCSDK(IPCProvider.Onvif));
        }
    }
}
