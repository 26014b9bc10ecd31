/*
 * Reads an access point list from a config document in which aplist contains ap elements, turning
 * each ap into an Ap object in document order. The two overrides share the same parsing and differ
 * only in their source: Deserialize loads from a file path, and DeserializeFromXmlText parses a
 * string. Both return a new XmlApList and leave the instance they are called on unchanged. The
 * XmlArrayItem attribute gives the same aplist and ap layout when the object is written with
 * XmlSerializer.
 */
using System;

using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace IPCDriver.XmlDevCfg
{
    [Serializable,XmlRoot("config")]
    public class XmlApList:XmlParam
    {
        private List<Ap> _apList = new List<Ap>();

        [XmlArrayItem("ap")]
        public List<Ap> aplist
        {
            get { return _apList; }
            set { _apList = value; }
        }
        
        /// <summary>
        /// 反序列化XML
        /// </summary>
        /// <param name="xmlFile"></param>
        /// <returns></returns>
        public override XmlParam Deserialize(string xmlFile)
        {
            XmlApList oXmlApList = new XmlApList();

            XmlDocument oXmlDoc = new XmlDocument();
            oXmlDoc.Load(xmlFile);

            XmlNode node = null;

            node = oXmlDoc.SelectSingleNode("/config/deviceid");

            // This is an absolute path, so ap elements anywhere else are ignored, and no match
            // gives an empty list.
            XmlNodeList np = oXmlDoc.SelectNodes("/config/aplist/ap");
            Ap _Ap;
            foreach (XmlNode n in np)
            {
                _Ap = new Ap();

                // Every ap must contain all seven children; a missing one makes SelectSingleNode
                // return null, and reading InnerText then throws NullReferenceException.
                node = n.SelectSingleNode("ssid");
                _Ap.ssid = node.InnerText;

                node = n.SelectSingleNode("mac");
                _Ap.mac = node.InnerText;

                node = n.SelectSingleNode("channel");
                // Empty text gives 0. Text that is not an integer makes int.Parse throw
                // FormatException, which ends the whole read with no partial list returned.
                _Ap.channel = string.IsNullOrEmpty(node.InnerText) ? 0 : int.Parse(node.InnerText);

                node = n.SelectSingleNode("mode");
                _Ap.mode = string.IsNullOrEmpty(node.InnerText) ? 0 : int.Parse(node.InnerText);

                node = n.SelectSingleNode("security");
                _Ap.security = string.IsNullOrEmpty(node.InnerText) ? 0 : int.Parse(node.InnerText);

                node = n.SelectSingleNode("dbm0");
                _Ap.dbm0 = string.IsNullOrEmpty(node.InnerText) ? 0 : int.Parse(node.InnerText);

                node = n.SelectSingleNode("dbm1");
                _Ap.dbm1 = string.IsNullOrEmpty(node.InnerText) ? 0 : int.Parse(node.InnerText);

                oXmlApList._apList.Add(_Ap);
            }

            return oXmlApList;

        }
        public override XmlParam DeserializeFromXmlText(string xmltext)
        {
            XmlApList oXmlApList = new XmlApList();

            XmlDocument oXmlDoc = new XmlDocument();
            // LoadXml parses the string itself, whereas Load in Deserialize treats its argument as
            // a file path or URI.
            oXmlDoc.LoadXml(xmltext);

            XmlNode node = null;

            node = oXmlDoc.SelectSingleNode("/config/deviceid");

            XmlNodeList np = oXmlDoc.SelectNodes("/config/aplist/ap");
            Ap _Ap;
            foreach (XmlNode n in np)
            {
                _Ap = new Ap();

                node = n.SelectSingleNode("ssid");
                _Ap.ssid = node.InnerText;

                node = n.SelectSingleNode("mac");
                _Ap.mac = node.InnerText;

                node = n.SelectSingleNode("channel");
                _Ap.channel = string.IsNullOrEmpty(node.InnerText) ? 0 : int.Parse(node.InnerText);

                node = n.SelectSingleNode("mode");
                _Ap.mode = string.IsNullOrEmpty(node.InnerText) ? 0 : int.Parse(node.InnerText);

                node = n.SelectSingleNode("security");
                _Ap.security = string.IsNullOrEmpty(node.InnerText) ? 0 : int.Parse(node.InnerText);

                node = n.SelectSingleNode("dbm0");
                _Ap.dbm0 = string.IsNullOrEmpty(node.InnerText) ? 0 : int.Parse(node.InnerText);

                node = n.SelectSingleNode("dbm1");
                _Ap.dbm1 = string.IsNullOrEmpty(node.InnerText) ? 0 : int.Parse(node.InnerText);

                oXmlApList._apList.Add(_Ap);
            }

            return oXmlApList;

        }
    }
}
