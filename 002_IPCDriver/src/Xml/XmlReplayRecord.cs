using System;
using System.Xml.Serialization;
using System.Xml;
using IPCDriver.Xml;
using System.Xml.Schema;

namespace IPCDriver.Xml
{
    /// <summary>
    /// 回放录像
    /// </summary>
    [Serializable, XmlRoot("config")]
    public class XmlReplayRecord : XmlParam
    {
        private string _deviceid;
        public string deviceid
        {
            get
            { return _deviceid; }
            set { _deviceid = value; }

        }

        private RecordControl _record = new RecordControl();
        public RecordControl record
        {
            get
            { return _record; }
            set { _record = value; }
        }
    }
}
