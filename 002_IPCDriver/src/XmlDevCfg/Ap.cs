/*
 * Holds one access point as XmlApList reads it from an ap element. ssid and mac are kept as text;
 * the other fields are integers read from the child element of the same name, set to 0 when that
 * element is empty.
 */
using System.Xml.Serialization;

namespace IPCDriver.XmlDevCfg
{
    public class Ap
    {
        private string _ssid;
        private string _mac;
        private int _channel;
        /// <summary>
        /// 信号强度
        /// </summary>
        private int _dbm0;
        /// <summary>
        /// A second signal value beside dbm0; both are stored exactly as read, with no unit
        /// conversion.
        /// </summary>
        private int _dbm1;
        private int _mode;
        /// <summary>
        /// 加密方式
        /// </summary>
        private int _security;

        public string ssid
        {
            get { return _ssid; }
            set { _ssid = value; }
        }
        public string mac
        {
            get { return _mac; }
            set { _mac = value; }
        }
        public int channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        public int mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        public int security
        {
            get { return _security; }
            set { _security = value; }
        }
        public int dbm0
        {
            get { return _dbm0; }
            set { _dbm0 = value; }
        }
        public int dbm1
        {
            get { return _dbm1; }
            set { _dbm1 = value; }
        }
    }
}
