/*
 * Defines the config-rooted XML event message: a device id, an event code and a data block holding
 * type, subtype and result, all starting empty or at 0.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using IPCDriver;
namespace IPCDriver.Xml
{
    [Serializable,XmlRoot("config")]
    public class XmlEventHead : XmlParam
    {
        /// <summary>
        /// Starts as an empty string rather than null, so an empty deviceid element is still
        /// written.
        /// </summary>
        private string _devID = "";
        public string deviceid
        {
            get
            { return _devID; }
            set { _devID = value; }

        }

        private  int _eventcode=0;
        /// <summary>
        /// The EventCode property is written as the event element.
        /// </summary>
        [XmlElement("event")]
        public int EventCode
        {
            get
            { return _eventcode; }
            set { _eventcode = value; }

        }
        private EventHeadData _data = new EventHeadData();
        public  EventHeadData data
        {
            get
            { return _data; }
            set { _data = value; }
        }
    }

    public class EventHeadData
    {

        private int _type=0;
        public int type
        {
            get
            { return _type; }
            set { _type = value; }
        }
        private int _subType=0;
        public int subtype
        {
            get
            { return _subType; }
            set { _subType = value; }
        }
        private int _result = 0;
        public int result
        {
            get
            { return _result; }
            set { _result = value; }
        }
    }
}
