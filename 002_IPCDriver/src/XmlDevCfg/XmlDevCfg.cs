using System;
using System.Xml.Serialization;

namespace IPCDriver.XmlDevCfg
{
    /// <summary>
    /// 设备时区设置 root node 名 时区设置
    /// </summary>
    [Serializable]
    [XmlRoot("config")]
    public class XmlTimeCfg : XmlParam
    {
        string _now ="";
        /// <summary>
        /// 时间格式如下:2013-08-27 10:49:39
        /// </summary>
        public string now
        {
            get { return _now; }
            set { _now = value; }
        }

        int _zone =0;
        /// <summary>
        /// 时区   范围(1~21)  分别对应如下值：dst1 dst2 dst3 dst4 dst5 dst6 dst7
        ///dst8 dst9 dst10 dst11 dst12 dst1s dst2s dst3s dst4s dst5s
        ///dst6s dst7s dst8s dst9s dst10s dst11s dst12s dsts
        /// </summary>
        public int zone
        {
            get { return _zone; }
            set { _zone = value; }
        }

        Ntp _ntp = new Ntp();
        public Ntp ntp
        {
            get
            {
                return _ntp;
            }
            set
            {
                _ntp = value;
            }
        }
    }

    /// <summary>
    /// NTP settings nested inside the time config.
    /// </summary>
    public class Ntp
    {
        int _enable = 0;
        /// <summary>
        /// ntp同步开启 1开启 0关闭
        /// </summary>
        public int enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        /// <summary>
        /// The 32-letter limit is not enforced by the setter.
        /// </summary>
        string _host = "";
        /// esport.windows.com
        ///  32个字母以内
        public string host
        {
            get { return _host; }
            set { _host = value; }
        }
    }

    /// <summary>
    /// 设备名称设置 root node 名 XmlIPCName
    /// </summary>
    [Serializable]
    [XmlRoot("config")]
    public class XmlIPCName : XmlParam
    {
        /// <summary>
        /// The 32-letter limit is not enforced here either.
        /// </summary>
        string _name = "";
        /// <summary>
        /// 32个字母以内
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
    }

}
