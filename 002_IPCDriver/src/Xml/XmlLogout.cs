/*
 * Logout request serialized under a config root, carrying only the device ID that login returned.
 */
using System;
using System.Xml.Serialization;

namespace IPCDriver.Xml
{
    [Serializable]
    [XmlRoot("config")]
    public class XmlLogout : XmlParam
    {
        //注册成功返回的设备ID
        string _devID;

        public string deviceid
        {
            get { return _devID; }
            set { _devID = value; }
        }

    }

}
