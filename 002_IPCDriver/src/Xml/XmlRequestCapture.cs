/*
 * Defines the config-rooted XML payload for a real-time capture request: the device, channel and
 * stream it applies to, and a nested capture block with enable, value and a file name.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using IPCDriver.Xml;
using System.Xml.Schema;

namespace IPCDriver.Xml
{
    /// <summary>
    /// 控制实时抓拍
    /// </summary>
    [Serializable, XmlRoot("config")]
    public class XmlRealCaptureControl : XmlParam
    {
        private string _deviceid;
        public string deviceid
        {
            get
            { return _deviceid; }
            set { _deviceid = value; }

        }

        private int _channel = 0;
        public int channel
        {
            get
            { return _channel; }
            set { _channel = value; }
        }

        private int _stream = 0;
        public int stream
        {
            get
            { return _stream; }
            set { _stream = value; }
        }
        /// <summary>
        /// Created with the request, so the capture element is written unless replaced with null.
        /// </summary>
        private CaptureControl _capture = new CaptureControl();
        public CaptureControl capture
        {
            get
            { return _capture; }
            set { _capture = value; }
        }
    }

    /// <summary>
    /// Unlike RecordControl, enable here starts at 0; filename has no default and is not written
    /// while null.
    /// </summary>
    public class CaptureControl
    {
        private int _enable = 0;
        public int enable
        {
            get
            { return _enable; }
            set { _enable = value; }
        }

        private int _value = 0;
        public int value
        {
            get
            { return _value; }
            set { _value = value; }
        }
        private string _fileName;
        public string filename
        {
            get
            { return _fileName; }
            set { _fileName = value; }
        }
    }
}
