/*
 * Carries a snapshot request under root config. capture.filename is the path that
 * Record.ReplayCaptureControl passes to the picture capture of the current player.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace IPCDriver.Xml
{
    [Serializable, XmlRoot("config")]
    public class XmlReplayCapture : XmlParam
    {
        private string _deviceid;
        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        private CaptureControl _capture = new CaptureControl();
        public CaptureControl capture
        {
            get { return _capture; }
            set { _capture = value; }
        }
    }
}
