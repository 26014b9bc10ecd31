/*
 * Describes, for XmlSerializer, the initialization document whose root element is config. Each
 * public property becomes a child element named after the property unless an attribute renames it,
 * and each nested class describes one sub-element. Fields are initialized so that a property whose
 * element is absent keeps a usable default instead of null, and the same defaults are written when
 * a new object is serialized. The server list is written as serverlist, containing one server
 * element per entry, each holding a host element whose text and key attribute come from
 * XmlServerHost.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;


namespace IPCDriver.Xml
{
    [Serializable, XmlRoot("config")]
    public class XmlInit : XmlParam
    {
        private XmlInitEvent _event = new XmlInitEvent();

        /// <summary>
        /// The element is named event; the property is Event because event is a C# keyword.
        /// </summary>
        [XmlElement("event")]
        public XmlInitEvent Event
        {
            get { return _event; }
            set { _event = value; }
        }

        private List<XmlServer> _servers = new List<XmlServer>();

        /// <summary>
        /// Written as nested serverlist, server and host elements, with one server element for each
        /// list entry.
        /// </summary>
        [XmlArray("serverlist")]
        [XmlArrayItem("server")]
        public List<XmlServer> serverlist
        {
            get { return _servers; }
            set { _servers = value; }
        }

        private RecordConfig _record = new RecordConfig();

        public RecordConfig record
        {
            get { return _record; }
            set { _record = value; }
        }

        /// <summary>
        /// There is no initializer, so the value stays null when the element is absent, and
        /// XmlSerializer leaves the element out on write.
        /// </summary>
        private System.String _temppath;

        public System.String temp_path
        {
            get { return _temppath; }
            set { _temppath = value; }
        }

        /// <summary>
        /// Starts empty rather than null, so its element is always written.
        /// </summary>
        private String _config_xml_path = "";

        public String Config_xml_path
        {
            get { return _config_xml_path; }
            set { _config_xml_path = value; }
        }

        private XmlInitPlay _play = new XmlInitPlay();

        public XmlInitPlay play
        {
            get { return _play; }
            set { _play = value; }
        }


        private XmlInitOSD _osd = new XmlInitOSD();

        public XmlInitOSD osd
        {
            get { return _osd; }
            set { _osd = value; }
        }

        private XmlInitDebug _debug = new XmlInitDebug();

        public XmlInitDebug debug
        {
            get { return _debug; }
            set { _debug = value; }
        }


    }


    /// <summary>
    /// Holds only the event type code, written as a type element inside event.
    /// </summary>
    public class XmlInitEvent
    {
        private int _type;

        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
    }

    public class XmlServer
    {
        private XmlServerHost _host = new XmlServerHost();

        public XmlServerHost host
        {
            get { return _host; }
            set { _host = value; }
        }
    }
    public class XmlServerHost
    {
        private string _key;

        /// <summary>
        /// XmlText makes this string the content of the host element, while key is written as an
        /// attribute of that same element.
        /// </summary>
        [XmlText]
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        [XmlAttribute]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        private string _text = "SVTDIBEKSQEIAUPFPALVPJLKASPCSYPNELSWHUSUAVHXEEEHARLPAOPESXSTLXPHPGSQLOLQPIPAPDLMLTLKLNLSLR-UFQGBZERLQBBQPMQUBPVPMIBEGAQSSPCLMLWPDHWEGAQTDMMMZMHMYIGELSSPCLMHWEGEQLNSVLTPFAVAQPNMWQLMGBASXSSPCLMHWEGTCPHAQSSLXMRMSMFMVPMLRPCLMHWEGAQLWLPSSPCLM";
    }


    public class XmlInitPlay
    {
        private XmlInitPlayControl _slow = new XmlInitPlayControl();
        /// <summary>
        /// Both controls keep shake 10 from the class defaults; fast overrides number, so slow uses
        /// 2 frames and fast uses 5.
        /// </summary>
        private XmlInitPlayControl _fast = new XmlInitPlayControl() { number = 5 };


        private int _project;
        /// <summary>
        /// 播放方式，1：区域相关；2：区域无关
        /// </summary>
        public int project
        {
            get { return _project; }
            set { _project = value; }
        }

        /// <summary>
        /// 抖动一
        /// </summary>
        public XmlInitPlayControl slow
        {
            get { return _slow; }
            set { _slow = value; }
        }

        /// <summary>
        /// 抖动二
        /// </summary>
        public XmlInitPlayControl fast
        {
            get { return _fast; }
            set { _fast = value; }
        }
    }

    public class XmlInitPlayControl
    {
        /// <summary>
        /// These defaults, 2 frames and shake 10, stay in force whenever the matching element is
        /// absent.
        /// </summary>
        private int _number = 2;
        private int _shake = 10;
        /// <summary>
        /// 帧数
        /// </summary>
        public int number
        {
            get { return _number; }
            set { _number = value; }
        }
        /// <summary>
        /// 抖动
        /// </summary>
        public int shake
        {
            get { return _shake; }
            set { _shake = value; }
        }
    }

    public class XmlInitOSD
    {
        private string _font = "";
        public string font
        {
            get { return _font; }
            set { _font = value; }
        }

        /// <summary>
        /// The OSD defaults are width 28, height 16 and an empty font name.
        /// </summary>
        private int _width = 28;
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }

        private int _height = 16;
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }
    }

    public class XmlInitDebug
    {
        private int _support;
        /// <summary>
        /// size defaults to 1024. support and day default to 0, and by the support comment 0 means
        /// unsupported.
        /// </summary>
        private int _size = 1024;
        private int _day;

        /// <summary>
        /// 是否支持调试信息，1：支持；0：不支持；
        /// </summary>
        public int support
        {
            get { return _support; }
            set { _support = value; }
        }

        public int size
        {
            get { return _size; }
            set { _size = value; }
        }

        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
    }
}
