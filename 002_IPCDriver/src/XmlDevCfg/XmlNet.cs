/*
 * Network settings object that XmlParam serializes under a config root. Each property is a plain
 * accessor over its private field with no validation, so addresses stay free-form strings and
 * values are stored as given.
 */
using System;
using System.Xml.Serialization;

namespace IPCDriver.XmlDevCfg
{
    /// <summary>
    /// 网路配置属性
    /// </summary>
    [Serializable]
    [XmlRoot("config")]
    public class XmlNet:XmlParam
    {
        private string _address;
        private string _mask;
        private string _gateway;
        private string _dns1;
        private string _dns2;
        private string _mac;
        private int _port;
        private int _rtsp_port;
        /// <summary>
        /// Kept as an int, so it serializes as a number rather than as true or false.
        /// </summary>
        private int _dhcp;

        /// <summary>
        /// IP地址
        /// </summary>
        public string address { get { return _address; } set { _address = value; } }

        /// <summary>
        /// 子网掩码
        /// </summary>
        public string mask { get { return _mask; } set { _mask = value; } }

        /// <summary>
        /// 网关
        /// </summary>
        public string gateway { get { return _gateway; } set { _gateway = value; } }

        /// <summary>
        /// DNS1
        /// </summary>
        public string dns1 { get { return _dns1; } set { _dns1 = value; } }

        /// <summary>
        /// DNS2
        /// </summary>
        public string dns2 { get { return _dns2; } set { _dns2 = value; } }

        /// <summary>
        /// MAC地址
        /// </summary>
        public string mac { get { return _mac; } set { _mac = value; } }

        /// <summary>
        /// Ports are plain ints with no range check, so any value, including negatives or values
        /// above 65535, is stored and written out.
        /// </summary>
        public int port { get { return _port; } set { _port = value; } }
        public int rtsp_port { get { return _rtsp_port; } set { _rtsp_port = value; } }

        /// <summary>
        /// 是否DHCP
        /// </summary>
        public int dhcp { get { return _dhcp; } set { _dhcp = value; } }

    }
}
