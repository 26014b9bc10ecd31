/*
 * Models the device recording settings under root config: SD card figures, overwrite mode, record
 * length and a schedule list. GetXmlText writes the XML by hand with XmlDocument instead of
 * through XmlSerializer. Three readers parse it back: Deserialize loads from a file path or URI,
 * while DeserializeByXml and DeserializeFromXmlText parse a string and differ only in return type.
 * All readers share the same lookup order and parsing rules, and each returns null instead of
 * throwing when the input does not fit, so a change to one must be mirrored in the other two.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace IPCDriver.XmlDevCfg
{
    [Serializable]
    [XmlRoot("config")]
    public class XmlRecord:XmlParam
    {
        /// <summary>
        /// Created up front so that GetXmlText can read sd.status, sd.total and sd.free on a new
        /// object.
        /// </summary>
        private SD _sd=new SD();
        /// <summary>
        /// Sd card info
        /// </summary>
        public SD sd
        {
            get { return _sd; }
            set { _sd = value; }
        }

        private int _overwrite;
        /// <summary>
        /// 1:Overwrite Loop
        /// 2:Stopped
        /// </summary>
        public int overwrite
        {
            get { return _overwrite; }
            set { _overwrite = value; }
        }

        /// <summary>
        /// Starts at 5 for a new object, but the readers overwrite it, and an empty time element
        /// parses as 0, not 5.
        /// </summary>
        private int _time=5;//0-Not Record,1-One Minute ,5-Five Minute(default),15,30.
        /// <summary>
        /// Record time(0,1,5,15,30 minute).
        /// 0:Not Record
        /// 1:One Minute
        /// 5:Five Minute
        /// 15:Fifteen Minute
        /// 30:Thirty Minute
        /// </summary>
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
  
        /// <summary>
        /// Starts with the seven default schedules from AlarmScheduleList, and GetXmlText writes
        /// all seven out if they are left in place.
        /// </summary>
        private AlarmScheduleList _schedulelist = new AlarmScheduleList();
        public AlarmScheduleList schedulelist
        {
            get { return _schedulelist; }
            set { _schedulelist = value; }
        }

        /// <summary>
        /// Builds the XML element by element. For a new object the output is &lt;?xml version="1.0"
        /// encoding="utf-8"?&gt;&lt;config&gt;&lt;overwrite&gt;0&lt;/overwrite&gt;&lt;time&gt;5&lt;/time&gt;&lt;sd&gt;…&lt;/sd&gt;&lt;schedulelist&gt;&lt;enable&gt;0&lt;/enable&gt;,
        /// then seven schedule elements of four zero values each. InnerXml includes the declaration
        /// and adds no indentation.
        /// </summary>
        public override string GetXmlText()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration dec = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.AppendChild(dec);

            XmlElement xmlConfig = xmlDoc.CreateElement("config");
            // Every other element hangs under this root, and the declaration is appended first so
            // that it comes before it.
            xmlDoc.AppendChild(xmlConfig);

            //Overwrite
            XmlElement xeOverwrite = xmlDoc.CreateElement("overwrite");
            xeOverwrite.InnerText = _overwrite.ToString();
            xmlConfig.AppendChild(xeOverwrite);
            //Time
            XmlElement xeTime = xmlDoc.CreateElement("time");
            xeTime.InnerText = time.ToString();
            xmlConfig.AppendChild(xeTime);
            //Sd
            XmlElement xmlSd = xmlDoc.CreateElement("sd");
            // Attached to config before its children are added; children appended later still
            // appear inside it, and sd lands after time.
            xmlConfig.AppendChild(xmlSd);
              XmlElement xeStatus = xmlDoc.CreateElement("status");
              xeStatus.InnerText = sd.status.ToString();
              xmlSd.AppendChild(xeStatus);
              XmlElement xeTotal = xmlDoc.CreateElement("total");
              xeTotal.InnerText = sd.total.ToString();
              xmlSd.AppendChild(xeTotal);
              XmlElement xeFree = xmlDoc.CreateElement("free");
              xeFree.InnerText = sd.free.ToString();
              xmlSd.AppendChild(xeFree);
            //RecordSchedule
            XmlElement xmlRecordSchedule = xmlDoc.CreateElement("schedulelist");
              XmlElement xmlRecordEnable = xmlDoc.CreateElement("enable");
              xmlRecordEnable.InnerText = _schedulelist.enable.ToString();
              xmlRecordSchedule.AppendChild(xmlRecordEnable);
              // Each schedule entry becomes a schedule element with value1 to value4 children,
              // written in list order; an empty list leaves only enable.
              for (int i = 0; i < _schedulelist.schedulelist.Count;i++)
              {
                  XmlElement xmlSchedule = xmlDoc.CreateElement("schedule");
                  XmlElement xmlValue1 = xmlDoc.CreateElement("value1");
                  xmlValue1.InnerText = _schedulelist.schedulelist[i].value1.ToString();
                  XmlElement xmlValue2 = xmlDoc.CreateElement("value2");
                  xmlValue2.InnerText = _schedulelist.schedulelist[i].value2.ToString();
                  XmlElement xmlValue3 = xmlDoc.CreateElement("value3");
                  xmlValue3.InnerText = _schedulelist.schedulelist[i].value3.ToString();
                  XmlElement xmlValue4 = xmlDoc.CreateElement("value4");
                  xmlValue4.InnerText = _schedulelist.schedulelist[i].value4.ToString();

                  xmlSchedule.AppendChild(xmlValue1);
                  xmlSchedule.AppendChild(xmlValue2);
                  xmlSchedule.AppendChild(xmlValue3);
                  xmlSchedule.AppendChild(xmlValue4);

                  xmlRecordSchedule.AppendChild(xmlSchedule);
              }
            // Appended only after its children are built, so schedulelist is always the last child
            // of config.
            xmlConfig.AppendChild(xmlRecordSchedule);
            return xmlDoc.InnerXml;
        }

        /// <summary>
        /// Reads from a path or URI through XmlDocument.Load, using the same parsing rules as the
        /// two string readers below.
        /// </summary>
        public override XmlParam Deserialize(string xmlFile)
        {
            try
            {
                XmlRecord xmlRecord = new XmlRecord();
                // The fresh object already holds the seven default schedules from
                // AlarmScheduleList; without this Clear, the parsed schedules would be appended
                // after them.
                xmlRecord._schedulelist.schedulelist.Clear();
                XmlDocument xDoc = new XmlDocument();
                // A null resolver stops the document from fetching any external DTD or entity it
                // references.
                xDoc.XmlResolver = null;
                xDoc.Load(xmlFile);
                XmlNode xNode = null;
                //Sd
                xNode = xDoc.SelectSingleNode("/config/sd/status");
                // An empty element counts as 0. A missing element leaves xNode null, so the
                // InnerText access throws and the catch returns null for the whole read.
                // Non-numeric text fails int.Parse the same way, as does a number out of int range
                // such as 3000000000.
                xmlRecord._sd.status = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                xNode = xDoc.SelectSingleNode("/config/sd/total");
                xmlRecord._sd.total = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                // This path has no leading slash, but it is evaluated from the document node, so
                // it reaches the same config element as the absolute paths.
                xNode = xDoc.SelectSingleNode("config/sd/free");
                xmlRecord._sd.free = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                //Overwrite
                xNode = xDoc.SelectSingleNode("/config/overwrite");
                xmlRecord._overwrite = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                //Time
                xNode = xDoc.SelectSingleNode("/config/time");
                xmlRecord._time = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                //Record Schedule
                xNode = xDoc.SelectSingleNode("/config/schedulelist/enable");
                // Unlike the other fields, enable has no empty fallback: <enable/> makes int.Parse
                // throw, and the method returns null.
                xmlRecord._schedulelist.enable = int.Parse(xNode.InnerText);
                XmlNodeList xlScheduleList = xDoc.SelectNodes("/config/schedulelist/schedule");
                // One AlarmSchedule is added per schedule element, in document order, so the count
                // follows the input instead of staying at seven; zero schedule elements give an
                // empty list.
                foreach (XmlNode xList in xlScheduleList)
                {
                    AlarmSchedule schedule = new AlarmSchedule();
                    // These lookups are relative to the current schedule element, and a schedule
                    // missing any of value1 to value4 fails the whole read.
                    xNode = xList.SelectSingleNode("value1");
                    schedule.value1 = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                    xNode = xList.SelectSingleNode("value2");
                    schedule.value2 = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                    xNode = xList.SelectSingleNode("value3");
                    schedule.value3 = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                    xNode = xList.SelectSingleNode("value4");
                    schedule.value4 = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                    xmlRecord._schedulelist.schedulelist.Add(schedule);
                }

                return xmlRecord;


            }
            catch (Exception ex)
            {
                // Any failure, from a missing file to a bad number, ends here; the exception is
                // dropped and the caller sees only null.
                return null;
            }

        }

        /// <summary>
        /// Parses like Deserialize but from an XML string through LoadXml, and returns the concrete
        /// XmlRecord type.
        /// </summary>
        public XmlRecord DeserializeByXml(string xmlDoc)
        {
            try
            {
                XmlRecord xmlRecord = new XmlRecord();
                xmlRecord._schedulelist.schedulelist.Clear();
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                // LoadXml throws on malformed text, which the catch turns into null.
                xDoc.LoadXml(xmlDoc);
                XmlNode xNode = null;
                //Sd
                xNode = xDoc.SelectSingleNode("/config/sd/status");
                xmlRecord._sd.status = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                xNode = xDoc.SelectSingleNode("/config/sd/total");
                xmlRecord._sd.total = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                xNode = xDoc.SelectSingleNode("config/sd/free");
                xmlRecord._sd.free = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                //Overwrite
                xNode = xDoc.SelectSingleNode("/config/overwrite");
                xmlRecord._overwrite = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                //Time
                xNode = xDoc.SelectSingleNode("/config/time");
                xmlRecord._time = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                //Record Schedule
                xNode = xDoc.SelectSingleNode("/config/schedulelist/enable");
                xmlRecord._schedulelist.enable = int.Parse(xNode.InnerText);
                XmlNodeList xlScheduleList = xDoc.SelectNodes("/config/schedulelist/schedule");
                foreach (XmlNode xList in xlScheduleList)
                {
                    AlarmSchedule schedule = new AlarmSchedule();
                    xNode = xList.SelectSingleNode("value1");
                    schedule.value1 = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                    xNode = xList.SelectSingleNode("value2");
                    schedule.value2 = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                    xNode = xList.SelectSingleNode("value3");
                    schedule.value3 = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                    xNode = xList.SelectSingleNode("value4");
                    schedule.value4 = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                    xmlRecord._schedulelist.schedulelist.Add(schedule);
                }

                return xmlRecord;


            }
            catch (Exception ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Override of the base string reader; it parses exactly like DeserializeByXml and returns
        /// the record typed as XmlParam.
        /// </summary>
        public override XmlParam DeserializeFromXmlText(string xmltext)
        {
            try
            {
                XmlRecord xmlRecord = new XmlRecord();
                // Cleared for the same reason as in Deserialize: to drop the seven default
                // schedules before the parsed ones are added.
                xmlRecord._schedulelist.schedulelist.Clear();
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.LoadXml(xmltext);
                XmlNode xNode = null;
                //Sd
                xNode = xDoc.SelectSingleNode("/config/sd/status");
                xmlRecord._sd.status = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                xNode = xDoc.SelectSingleNode("/config/sd/total");
                xmlRecord._sd.total = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                xNode = xDoc.SelectSingleNode("config/sd/free");
                xmlRecord._sd.free = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                //Overwrite
                xNode = xDoc.SelectSingleNode("/config/overwrite");
                xmlRecord._overwrite = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                //Time
                xNode = xDoc.SelectSingleNode("/config/time");
                xmlRecord._time = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                //Record Schedule
                xNode = xDoc.SelectSingleNode("/config/schedulelist/enable");
                // As in the other readers, an empty enable element makes the whole read return
                // null.
                xmlRecord._schedulelist.enable = int.Parse(xNode.InnerText);
                XmlNodeList xlScheduleList = xDoc.SelectNodes("/config/schedulelist/schedule");
                foreach (XmlNode xList in xlScheduleList)
                {
                    AlarmSchedule schedule = new AlarmSchedule();
                    xNode = xList.SelectSingleNode("value1");
                    schedule.value1 = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                    xNode = xList.SelectSingleNode("value2");
                    schedule.value2 = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                    xNode = xList.SelectSingleNode("value3");
                    schedule.value3 = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                    xNode = xList.SelectSingleNode("value4");
                    schedule.value4 = int.Parse(String.IsNullOrEmpty(xNode.InnerText) == true ? "0" : xNode.InnerText);
                    xmlRecord._schedulelist.schedulelist.Add(schedule);
                }

                return xmlRecord;


            }
            catch (Exception ex)
            {
                // A null result here mirrors the other two readers, so callers must check for null
                // whichever reader they use.
                return null;
            }
        }
    }
}
