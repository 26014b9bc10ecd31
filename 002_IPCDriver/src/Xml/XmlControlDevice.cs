/*
 * Carries a device control request under root config for XmlSerializer, written as deviceid, type
 * and subtype elements. The string deviceid is left out while it is null, and the integers default
 * to 0.
 */
using System;

using System.Xml;
using System.Xml.Serialization;

namespace IPCDriver.Xml
{
    [Serializable, XmlRoot("config")]
    public class XmlControlDevice : XmlParam
    {
        private string _devID;

        public string deviceid
        {
            get { return _devID; }
            set { _devID = value; }
        }

        private int _type;

        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _subtype;
        public int subtype
        {
            get { return _subtype; }
            set { _subtype = value; }
        }
    }       
}
