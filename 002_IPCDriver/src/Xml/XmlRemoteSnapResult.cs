/*
 * Carries a snapshot result as config XML with a device id, a channel and an integer result code.
 */
using System;
using System.Xml.Serialization;

namespace IPCDriver.Xml
{
    [Serializable]
    [XmlRoot("config")]
    public class XmlRemoteSnapResult:XmlParam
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
        /// Result
        /// </summary>
        public int result 
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Left null by default, so XmlSerializer omits the deviceid element until one is set.
        /// </summary>
        private string _deviceID;
        private int _channel;
        private int _result;
    }
}
