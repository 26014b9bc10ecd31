/*
 * Talk request serialized under a config root; XmlSerializer writes the public properties
 * deviceid, channel, value and mode as child elements.
 */
using System;
using System.Xml.Serialization;
using IPCDriver;

namespace IPCDriver.Xml
{
    [Serializable]
    [XmlRoot("config")]
    public class XmlTalk : XmlParam
    {
        private string _deviceid;
        private int _channel;
        private int _value;
        private int _mode;

        public string deviceid { get { return _deviceid; } set { _deviceid = value; } }
        public int channel { get { return _channel; } set { _channel = value; } }
        public int value { get { return _value; } set { _value = value; } }
        public int mode { get { return _mode; } set { _mode = value; } }
    }
}
