/*
 * Holds mail server settings (host, port, an ssl flag, login user and password, sender and a list
 * of receiver addresses) as public properties shaped for XmlSerializer under a config root.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IPCDriver.XmlDevCfg
{
    [Serializable]
    [XmlRoot("config")]
    public class XmlEMail : XmlParam
    {
        private string _host;
        private Int32 _port;
        private Int32 _ssl;
        private string _user = "";
        private string _password;
        private string _sender = "";
        private List<EMailReceiver> _receiverList = new List<EMailReceiver>();

        #region 属性

        public string host
        {
            get { return _host; }
            set { _host = value; }
        }

        public Int32 port
        {
            get { return _port; }
            set { _port = value; }
        }

        public Int32 ssl
        {
            get { return _ssl; }
            set { _ssl = value; }
        }

        public string user
        {
            get { return _user; }
            set { _user = value; }
        }

        public string password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string sender
        {
            get { return _sender; }
            set { _sender = value; }
        }

        /// <summary>
        /// XmlSerializer writes each entry as a receiver element, holding an address child, inside
        /// receiverlist. User, sender and address start as empty strings. Host and password stay
        /// null until set, and XmlSerializer leaves out null strings.
        /// </summary>
        [XmlArrayItem("receiver")]
        public List<EMailReceiver> receiverlist
        {
            get { return _receiverList; }
            set { _receiverList = value; }
        }

        #endregion
    }

    public class EMailReceiver
    {
        private string _address = "";

        #region 属性
        public string address
        {
            get { return _address; }
            set { _address = value; }
        }

        #endregion
    }
}
