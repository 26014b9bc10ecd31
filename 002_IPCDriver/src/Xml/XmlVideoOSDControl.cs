/*
 * Models an OSD setting message: a config root with device id, channel and stream, wrapping an osd
 * element that holds an enable flag and a text block of lines. Every nested object and the line
 * list are created up front. A new XmlVideoOSDControl therefore serializes a full
 * osd/text/datalist skeleton without null checks, and callers only add XmlVideoOSDTextItem
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace IPCDriver.Xml
{
    [Serializable]
    [XmlRoot("config")]
    public class XmlVideoOSDControl : XmlParam
    {
        /// <summary>
        /// Empty public constructor required by XmlSerializer to build instances when reading.
        /// </summary>
        public XmlVideoOSDControl() 
        {
          
        }
        public XmlVideoOSD osd 
        {
            get { return _osd; }
            set { _osd = value; }
        }

        private string _deviceid;
        private int _channel;
        private int _stream;
        private XmlVideoOSD _osd=new XmlVideoOSD();

        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }
        public int channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        public int stream
        {
            get { return _stream; }
            set { _stream = value; }
        }
    }
    
    public class XmlVideoOSD 
    {
        

        public int enable 
        {
            get { return _enable; }
            set { _enable = value; }
        }
        public XmlVideoOSDText text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// The OSD starts enabled, and its text block starts with an empty line list.
        /// </summary>
        private int _enable=1;
        private XmlVideoOSDText _text=new XmlVideoOSDText();
    }

    /// <summary>
    /// XmlArrayItem turns datalist into a wrapper element with one data child per item; two items
    /// give &lt;datalist&gt;&lt;data&gt;…&lt;/data&gt;&lt;data&gt;…&lt;/data&gt;&lt;/datalist&gt;,
    /// and an empty list gives an empty datalist element.
    /// </summary>
    public class XmlVideoOSDText
    {
        /// <summary>
        /// 4Line OSD
        /// </summary>
        [XmlArrayItem("data")]
        public List<XmlVideoOSDTextItem> datalist
        {
            get { return _datalist; }
            set { _datalist = value; }
        }
        private List<XmlVideoOSDTextItem> _datalist = new List<XmlVideoOSDTextItem>();
    }

    public class XmlVideoOSDTextItem
    {
        /// <summary>
        /// Context
        /// </summary>
        public string context
        {
            get { return _context; }
            set { _context = value; }
        }
        /// <summary>
        /// OSD Text Position
        /// </summary>
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// Text Color
        /// </summary>
        public string color
        {
            get { return _color; }
            set { _color = value; }
        }
        /// <summary>
        /// 0:No Display Time;
        /// 1:Display Time;
        /// 2:No Display Type
        /// </summary>
        public int display
        {
            get { return _display; }
            set { _display = value; }
        }

        private string _context="";
        private int _position;
        /// <summary>
        /// A new item starts with empty context, position 0, the color string 0xff and display 1,
        /// and keeps these values unless they are set.
        /// </summary>
        private string _color = "0xff";
        private int _display=1;
    }

}
