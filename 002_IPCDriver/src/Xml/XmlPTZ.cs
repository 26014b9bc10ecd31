/*
 * Maps a PTZ control request under root config for XmlSerializer. The elements type, x, y and
 * preset are bound to ActionType, SpeedX, SpeedY and Preset, while channel keeps its property
 * name.
 */
using System;


using System.Xml;
using System.Xml.Serialization;

namespace IPCDriver.Xml
{
    [Serializable, XmlRoot("config")]
    public class XmlPTZ : XmlParam
    {
        private int _type;
        private int _x;
        private int _y;

        private int _channel;

        private int _preset;

        /// <summary>
        /// Because of the renaming, the XML must use type, x and y; an element named ActionType
        /// would be ignored and the value left at 0.
        /// </summary>
        [XmlElement("type")]
        public int ActionType
        {
            get { return _type; }
            set { _type = value; }
        }
        [XmlElement("x")]
        public int SpeedX
        {
            get { return _x; }
            set { _x = value; }
        }
        [XmlElement("y")]
        public int SpeedY
        {
            get { return _y; }
            set { _y = value; }
        }
        public int channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        [XmlElement("preset")]
        public int Preset
        {
            get { return _preset; }
            set { _preset = value; }
        }
    }
}
