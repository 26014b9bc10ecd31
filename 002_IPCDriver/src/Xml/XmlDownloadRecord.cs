/*
 * Defines three download messages under root config. One is a request naming a device, a file and
 * a size, with a nested save target of path and file name. The others are a close control carrying
 * enable and value, and a position update. Element names follow the property names unless an
 * XmlElement attribute renames them.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace IPCDriver.Xml
{
    [Serializable]
    [XmlRoot("config")]
    public class XmlDownloadRecord : XmlParam
    {
        private int _size;

        /// <summary>
        /// String fields start as empty rather than null so that XmlSerializer still writes empty
        /// elements; null strings would be left out.
        /// </summary>
        private string _deviceid="";
        private string _filename="";
        private DownloadConfig _config = new DownloadConfig();

        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        public string filename 
        {
            get { return _filename; }
            set { _filename = value; }
        }


        public int size 
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// Serialized as save, holding path and filename from DownloadConfig.
        /// </summary>
        [XmlElement("save")]
        public DownloadConfig Config 
        {
            get { return _config; }
            set { _config = value; }
        }
        


    }

    public class DownloadConfig 
    {
        private string _path="";

        public string path 
        {
            get { return _path; }
            set { _path = value; }
        }
    
        private string _filename="";

        public string filename
        {
            get { return _filename; }
            set { _filename = value; }
        }
    }

    [Serializable]
    [XmlRoot("config")]
    public class XmlDownloadControl : XmlParam
    {
        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        /// <summary>
        /// Serialized as close, holding enable and value.
        /// </summary>
        [XmlElement("close")]
        public DownloadControl Control
        {
            get { return _control; }
            set { _control = value; }
        }

        private string _deviceid="";
        private DownloadControl _control=new DownloadControl();
        
    }

    public class DownloadControl 
    {
        /// <summary>
        /// Defaults to 1, so a newly built close message carries enable 1 unless it is changed.
        /// </summary>
        private int _enable=1;

        public int enable 
        {
            get { return _enable; }
            set { _enable = value; }
        }

        private int _value;
        public int value 
        {
            get { return _value; }
            set { _value = value; }
        }
    }

    [Serializable]
    [XmlRoot("config")]
    public class XmlDownloadPosition : XmlParam
    {
        private string _deviceid="";
        private int _position;

        /// <summary>
        /// The element is written and read as deivceid, spelled exactly like this property, so the
        /// other side must use that name.
        /// </summary>
        public string deivceid 
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        public int position 
        {
            get { return _position; }
            set { _position = value; }
        }
    }
}
