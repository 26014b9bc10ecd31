/*
 * Describes a config XML message that ties a device channel and a window handle to a display
 * rectangle with width and height. XmlSerializer names each element after its property unless an
 * XmlElement attribute renames it.
 */
using System;
using System.Xml.Serialization;

namespace IPCDriver.Xml
{
    [Serializable]
    [XmlRoot("config")]
    public class DisplayZoom:XmlParam
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances when
        /// reading.
        /// </summary>
        public DisplayZoom() { }

        private string _deviceid;
        private int _channel;
        /// <summary>
        /// Starts non-null, so a fresh object always writes a display element whose values are all
        /// zero.
        /// </summary>
        private DisplayZoomDisplay _display = new DisplayZoomDisplay();
        private int _windowHandle;



        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid=value;}
        }

        public int channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        /// <summary>
        /// Written and read as the element window, not CtrlHandle.
        /// </summary>
        [XmlElement("window")]
        public int CtrlHandle
        {
            get { return _windowHandle; }
            set { _windowHandle = value; }
        }


        [XmlElement("display")]
        public DisplayZoomDisplay display
        {
            get { return _display; }
            set { _display = value; }
        }
        

        
    }

    public class DisplayZoomDisplay 
    {
        private int _left;
        private int _right;
        private int _top;
        private int _bottom;
        public int Width { get; set; }
        public int Height { get; set; }
        public int left
        {
            get { return _left; }
            set { _left = value; }
        }
        public int right
        {
            get { return _right; }
            set { _right = value; }
        }
        public int top
        {
            get { return _top; }
            set { _top = value; }
        }
        public int bottom
        {
            get { return _bottom; }
            set { _bottom = value; }
        }
    }
}
