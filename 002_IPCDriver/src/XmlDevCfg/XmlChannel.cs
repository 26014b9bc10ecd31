/*
 * Declares XML-serialisable device configuration records: video channel parameters, device status,
 * device users, FTP settings and Wi-Fi settings. Each top-level class derives from XmlParam and
 * serialises with the same root element config, so the XML alone does not show which class it
 * holds and the caller must choose the type. Property names are the element names. Nested objects
 * and lists are created in their field initialisers, so a missing element leaves zeros or an empty
 * list rather than null, except where noted.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IPCDriver.XmlDevCfg
{
    /// <summary>
    /// 视频通道参数（编码、图像）
    /// </summary>
    [Serializable, XmlRoot("config")]
    public class XmlChannel : XmlParam
    {
        /// <summary>
        /// Values are carried as plain integers with no range checking here, so whatever the device
        /// accepts passes through unchanged.
        /// </summary>
        private int _resolution;
        public int resolution { get { return _resolution; } set { _resolution = value; } }
        private int _mode;
        public int mode { get { return _mode; } set { _mode = value; } }
        private int _flip;
        public int flip { get { return _flip; } set { _flip = value; } }
        private int _bright;
        public int bright { get { return _bright; } set { _bright = value; } }
        private int _contrast;
        public int contrast { get { return _contrast; } set { _contrast = value; } }
        private int _hue;
        public int hue { get { return _hue; } set { _hue = value; } }
        private int _saturation;
        public int saturation { get { return _saturation; } set { _saturation = value; } }
        private int _main_framerate;
        public int main_framerate { get { return _main_framerate; } set { _main_framerate = value; } }
    }

    /// <summary>
    /// Sd card info
    /// </summary>
    public class SD
    {
        /// <summary>
        /// Status and sizes are kept as the device reports them, with no units or conversions
        /// applied here.
        /// </summary>
        private int _status;
        public int status { get { return _status; } set { _status = value; } }
        private int _total;
        public int total { get { return _total; } set { _total = value; } }
        private int _free;
        public int free { get { return _free; } set { _free = value; } }
    }

    /// <summary>
    /// 设备状态
    /// </summary>
    [Serializable, XmlRoot("config")]
    public class XmlDeviceStatus : XmlParam
    {
        /// <summary>
        /// Status values mix integer codes and strings exactly as the device sends them.
        /// </summary>
        private int _alarm;
        public int alarm { get { return _alarm; } set { _alarm = value; } }
        private int _dns;
        public int dns { get { return _dns; } set { _dns = value; } }
        private int _upnp;
        public int upnp { get { return _upnp; } set { _upnp = value; } }
        private string _alias;
        public string alias { get { return _alias; } set { _alias = value; } }
        private string _application;
        public string application { get { return _application; } set { _application = value; } }
        private string _id;
        public string id { get { return _id; } set { _id = value; } }
        private string _mac;
        public string mac { get { return _mac; } set { _mac = value; } }
        private string _oem;
        public string oem { get { return _oem; } set { _oem = value; } }
        private string _system;
        public string system { get { return _system; } set { _system = value; } }
        private string _wifi_mac;
        public string wifi_mac { get { return _wifi_mac; } set { _wifi_mac = value; } }
        /// <summary>
        /// When the status reply has no sd element, this stays an SD with all fields at 0.
        /// </summary>
        private SD _sd = new SD();
        public SD sd { get { return _sd; } set { _sd = value; } }
    }

    /// <summary>
    /// 设备用户列表
    /// </summary>
    [Serializable, XmlRoot("config")]
    public class XmlUser : XmlParam
    {
        /// <summary>
        /// Starts empty, so a reply without users still gives a list to iterate.
        /// </summary>
        private List<DeviceUser> _userlist = new List<DeviceUser>();
        /// <summary>
        /// Serialises as a userlist element holding one user element per entry, each with name and
        /// password children.
        /// </summary>
        [XmlArrayItem("user")]
        public List<DeviceUser> userlist { get { return _userlist; } set { _userlist = value; } }
    }

    public class DeviceUser
    {
        private string _name;
        public string name { get { return _name; } set { _name = value; } }
        private string _password;
        public string password { get { return _password; } set { _password = value; } }
    }

    /// <summary>
    /// FTP 参数
    /// </summary>
    [Serializable, XmlRoot("config")]
    public class XmlFTP : XmlParam
    {
        private string _host;
        public string host { get { return _host; } set { _host = value; } }
        private int _port;
        /// <summary>
        /// Stays 0 until it is set or read from XML.
        /// </summary>
        public int port { get { return _port; } set { _port = value; } }
        private string _user;
        public string user { get { return _user; } set { _user = value; } }
        private string _password;
        public string password { get { return _password; } set { _password = value; } }
        private string _dir;
        public string dir { get { return _dir; } set { _dir = value; } }
        private int _mode;
        public int mode { get { return _mode; } set { _mode = value; } }
        private int _interval;
        public int interval { get { return _interval; } set { _interval = value; } }
    }

    /// <summary>
    /// Wi-Fi 参数
    /// </summary>
    [Serializable, XmlRoot("config")]
    public class XmlWifi : XmlParam
    {
        private int _enable;
        public int enable { get { return _enable; } set { _enable = value; } }
        private string _ssid;
        public string ssid { get { return _ssid; } set { _ssid = value; } }
        private int _mode;
        public int mode { get { return _mode; } set { _mode = value; } }
        private int _channel;
        public int channel { get { return _channel; } set { _channel = value; } }
        private int _auth;
        public int auth { get { return _auth; } set { _auth = value; } }
        private string _wpa_psk;
        public string wpa_psk { get { return _wpa_psk; } set { _wpa_psk = value; } }
        /// <summary>
        /// Created up front so the Wi-Fi settings always have a wep element to fill or read.
        /// </summary>
        private Wep _wep = new Wep();
        public Wep wep { get { return _wep; } set { _wep = value; } }
    }

    public class Wep
    {
        private int _encrypt;
        public int encrypt { get { return _encrypt; } set { _encrypt = value; } }
        private int _format;
        public int format { get { return _format; } set { _format = value; } }
        private int _index;
        public int index { get { return _index; } set { _index = value; } }
        /// <summary>
        /// Unlike userlist, this field starts as null. A reply without keylist leaves it null, and
        /// serialising a null list writes no keylist element.
        /// </summary>
        private List<WifiKey> _keylist;
        /// <summary>
        /// Each entry is written as a key element holding a password child, inside keylist.
        /// </summary>
        [XmlArrayItem("key")]
        public List<WifiKey> keylist { get { return _keylist; } set { _keylist = value; } }
    }

    public class WifiKey
    {
        private string _password;
        public string password { get { return _password; } set { _password = value; } }
    }
}
