using System;
using System.Xml.Serialization;

namespace IPCDriver.Xml
{
    /// <summary>
    /// Requests a snapshot from a device channel.
    /// </summary>
    [Serializable]
    [XmlRoot("config")]
    public class XmlRemoteSnap:XmlParam
    {
        /// <summary>
        /// Device ID
        /// </summary>
        public string deviceid 
        {
            get { return _deviceID; }
            set { _deviceID = value; }
        }

        /// <summary>
        /// Channel information
        /// </summary>
        public int channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        /// <summary>
        /// max='15'The max is 15.If the value is not specified, in seconds
        /// </summary>
        public int wait 
        { 
        get { return _wait; } 
        set { _wait = value; } 
        }

        private string _deviceID;
        private int _channel;
        private int _wait;

    }
}
