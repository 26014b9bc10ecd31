using System;
using System.Xml.Serialization;

namespace IPCDriver.Xml
{
    /// <summary>
    /// Login request: device ID, credentials, address and port, plus link mode and stream choice.
    /// </summary>
    [Serializable]
    [XmlRoot("config")]
    public class XmlLogin : XmlParam
    {
        /// <summary>
        /// Device ID
        /// </summary>
        public string deviceid
        {
            get { return _devID; }
            set { _devID = value; }
        }

        /// <summary>
        /// UserName
        /// </summary>
        public string user
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// PassWord
        /// </summary>
        public string password
        {
            get { return _pwd; }
            set { _pwd = value; }
        }

        /// <summary>
        /// device address, domain or ip.
        /// </summary>
        public string address
        {
            get { return _addr; }
            set { _addr=value;}
        }

        private int _port;
        /// <summary>
        /// The port is address 's port.
        /// </summary>
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }

        private int _link;
        /// <summary>
        /// 1-reset
        /// 0-link
        /// </summary>
        public int link
        {
            get { return _link; }
            set { _link = value; }
        }

        /// <summary>
        /// video stream type
        /// 1-main frame
        /// 2-sub frame
        /// 3-mini frame
        /// </summary>
        public int stream
        {
            get { return _streamtype; }
            set { _streamtype = value; }
        }

        /// <summary>
        /// String fields default to empty so each element is written even when unset; stream
        /// defaults to 1, the main stream.
        /// </summary>
        private string _devID="";
        private string _user="";
        private string _pwd="";
        private string _addr="";
        private int _streamtype=1;
        

    }
}
