/*
 * Result object serialized under a config root whose single field is an integer written as the
 * status element.
 */
using System;
using System.Xml.Serialization;

namespace IPCDriver.Xml
{
    /// <summary>
    /// root node 名 XmlOutput
    /// </summary>
    [Serializable]
    [XmlRoot("config")]
    public class XmlOutput : XmlParam
    {

        int _status;
        [XmlElement("status")]
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }

}
