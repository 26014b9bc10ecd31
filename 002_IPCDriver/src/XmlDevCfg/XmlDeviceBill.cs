/*
 * Carries account settings under root config for XmlSerializer: a server host and port,
 * credentials, and a reboot value, each written as an element named after its property.
 */
using System;

using System.Xml.Serialization;

namespace IPCDriver.XmlDevCfg
{
    /// <summary>
    /// 账号设置
    /// </summary>
    [Serializable, XmlRoot("config")]
    public class XmlDeviceBill : XmlParam
    {

        private string _host;
        private int _port;
        private string _user;
        private string _pwd;
        private int _reboot;

        public string host
        {
            get { return _host; }
            set { _host = value; }
        }
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }

        public string user
        {
            get { return _user; }
            set { _user = value; }
        }
        /// <summary>
        /// Backed by _pwd, but serialized under the property name, so the element is password.
        /// </summary>
        public string password
        {
            get { return _pwd; }
            set { _pwd = value; }
        }
        public int reboot
        {
            get { return _reboot; }
            set { _reboot = value; }
        }
    }
}
