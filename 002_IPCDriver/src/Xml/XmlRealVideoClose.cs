/*
 * Request to close real-time video for one device, channel and stream, serialized under a config
 * root. IPCHJ.RealVideoStop sends its text to the native VideoControl entry, and IPCCam360Api
 * routes it to RealVideo by deviceid. The nested close element carries the enable and value
 * integers.
 */
using System;
using System.Xml.Serialization;

namespace IPCDriver.Xml
{
    /// <summary>
    /// root node 名 设备ID
    /// </summary>
    [Serializable]
    [XmlRoot("config")]
    public class XmlRealVideoClose : XmlParam
    {
        string _deviceid;

        /// <summary>
        /// deviceid
        /// </summary>
        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        int _channel;

        /// <summary>
        /// 通道号
        /// </summary>
        public int channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        int _stream;
        public int stream
        {
            get { return _stream; }
            set { _stream = value; }
        }

        /// <summary>
        /// Created up front, so setting close.enable works at once. Assigning null makes
        /// XmlSerializer leave out the close element.
        /// </summary>
        CloseRealVideo _close = new CloseRealVideo();

        /// <summary>
        /// -声音开启关闭
        /// </summary>
        public CloseRealVideo close
        {
            get { return _close; }
            set { _close = value; }
        }
    }

    /// <summary>
    /// Has no XmlRoot because it is only serialized as the nested close element.
    /// </summary>
    public class CloseRealVideo
    {
        int _enable;
        /// <summary>
        /// 开启关闭
        /// </summary>
        public int enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        int _value;
        /// <summary>
        /// 1开启 0关闭
        /// </summary>
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
