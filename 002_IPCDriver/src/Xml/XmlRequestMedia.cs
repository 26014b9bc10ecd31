/*
 * Defines the config-rooted XML request for a device channel's video, with the stream type and a
 * display block holding a window number and an open value.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using IPCDriver.Xml;
using System.Xml.Schema;

namespace IPCDriver.Xml
{
    /// <summary>
    /// 请求视频数据
    /// </summary>
    [Serializable, XmlRoot("config")]
    public class XmlRequestVideo : XmlParam
    {
        /// <summary>
        /// No default, so a null device id writes no deviceid element.
        /// </summary>
        private string _devID;
        public string deviceid
        {
            get
            { return _devID; }
            set { _devID = value; }

        }

        private int _channel;
        public int channel
        {
            get
            { return _channel; }
            set { _channel = value; }
        }

        /// <summary>
        /// stream starts at 1, while channel, window and open start at 0.
        /// </summary>
        private int _streamtype = 1;
        public int stream
        {
            get
            { return _streamtype; }
            set { _streamtype = value; }
        }
        private VideoDisplay _display = new VideoDisplay();
        public VideoDisplay display
        {
            get
            { return _display; }
            set { _display = value; }
        }
    }

    public class VideoDisplay
    {
        private int _window;
        public int window
        {
            get { return _window; }
            set { _window = value; }
        }

        private int _open;
        public int open
        {
            get
            { return _open; }
            set { _open = value; }
        }
    }
}
