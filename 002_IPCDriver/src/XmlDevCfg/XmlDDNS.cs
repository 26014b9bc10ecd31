/*
 * Describes the DDNS settings document under root config for XmlSerializer, with a nested proxy
 * element that holds host and port.
 */
using System;

using System.Xml.Serialization;

namespace IPCDriver.XmlDevCfg
{
    [Serializable,XmlRoot("config")]
    public class XmlDDNS : XmlParam 
    {
        private Proxy _proxy = new Proxy();
        /// <summary>
        /// user starts as an empty string, so its element is always written. password and host
        /// start as null, so XmlSerializer leaves their elements out until they are set.
        /// </summary>
        private string _user = "";
        private int _type;
        private string _password;
        private string _host;
        private int _mode;
        private int _status;

        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string  user
        {
            get { return _user; }
            set { _user = value; }
        }

        public string password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string host
        {
            get { return _host; }
            set { _host = value; }
        }

        public Proxy proxy
        {
            get { return _proxy; }
            set { _proxy = value; }
        }

        public int mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
    }

    /// <summary>
    /// The proxy element is written even when it was never set, because _proxy starts as an empty
    /// Proxy with port 0 and a null host.
    /// </summary>
    public class Proxy
    {
        private string _host;
        private int _port;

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
    }
}
