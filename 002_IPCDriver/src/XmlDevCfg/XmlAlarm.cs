/*
 * Holds alarm settings (motion detection, sensor input, linked actions and an arming schedule
 * list) and converts them to and from a config XML document. GetXmlText builds the XML by hand
 * from the four sub-objects held in private fields. Deserialize, which takes a file path or URL,
 * and DeserializeByXml, which takes XML text, read the same element paths back into a fresh
 * XmlAlarm. Both readers return null on any failure, so callers must check the result. For a round
 * trip to work, the element names GetXmlText writes must match the XPaths the readers use.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace IPCDriver.XmlDevCfg
{
    /// <summary>
    /// XmlRoot gives the same root name, config, that GetXmlText writes by hand; an XmlSerializer
    /// pass would work from the public properties rather than from these hand-written methods.
    /// </summary>
    [System.Serializable]
    [XmlRoot("config")]
    public class XmlAlarm : XmlParam
    {
        //移动侦测
        private AlarmMotion _motion = new AlarmMotion();
        //探头输入
        private AlarmInput _input = new AlarmInput();
        //报警联动
        private AlarmLink _link = new AlarmLink();
        //布防时间表
        private AlarmScheduleList _schedulelist = new AlarmScheduleList();

        #region 属性

        /// <summary>
        /// Each of the four properties replaces the whole sub-object. Assigning null is accepted,
        /// but GetXmlText then throws a NullReferenceException when it reads that object's values.
        /// </summary>
        public AlarmMotion motion
        {
            get { return _motion; }
            set { _motion = value; }
        }

        public AlarmInput input
        {
            get { return _input; }
            set { _input = value; }
        }

        public AlarmLink link
        {
            get { return _link; }
            set { _link = value; }
        }

        public AlarmScheduleList schedulelist
        {
            get { return _schedulelist; }
            set { _schedulelist = value; }
        }
        #endregion


        /// <summary>
        /// Builds the document in a fixed order: motion (arm, sensitivity), input (arm, level),
        /// link (eight values), then schedulelist (enable followed by one schedule per list entry).
        /// For example, with motion arm 1 and sensitivity 5 the text begins &lt;?xml version="1.0"
        /// encoding="utf-8"?&gt;&lt;config&gt;&lt;motion&gt;&lt;arm&gt;1&lt;/arm&gt;&lt;sensitivity&gt;5&lt;/sensitivity&gt;&lt;/motion&gt;.
        /// Values are written with int.ToString, which Int32.Parse in the readers reads back.
        /// </summary>
        public override string GetXmlText()
        {
            XmlDocument xDoc;
            XmlDeclaration xDecl;
            XmlElement xElemRoot = null;

            xDoc = new XmlDocument();
            // The declaration is appended before the root, so it comes first in InnerXml.
            // XmlDocument allows only one document element, so config is the single root that
            // every section hangs under.
            xDecl = xDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xDoc.AppendChild((XmlNode)xDecl);
            //config
            xElemRoot = xDoc.CreateElement("config");
            xDoc.AppendChild((XmlNode)xElemRoot);
            //motion
            XmlElement xElemMotion = xDoc.CreateElement("motion");
            //arm
            XmlElement xElemArm = xDoc.CreateElement("arm"); xElemArm.InnerText = _motion.arm.ToString();
            //sensitivity
            XmlElement xElemSensitivity = xDoc.CreateElement("sensitivity"); xElemSensitivity.InnerText = _motion.sensitivity.ToString();
            xElemMotion.AppendChild((XmlNode)xElemArm);
            xElemMotion.AppendChild((XmlNode)xElemSensitivity);
            xElemRoot.AppendChild((XmlNode)xElemMotion);

            // The arm variable is reused below, but it is given a newly created element, so the
            // motion arm already appended stays where it is.
            XmlElement xElemInput = xDoc.CreateElement("input");
            //arm
            xElemArm = xDoc.CreateElement("arm"); xElemArm.InnerText = _input.arm.ToString();
            //level
            XmlElement xElemLevel = xDoc.CreateElement("level"); xElemLevel.InnerText = _input.level.ToString();
            xElemInput.AppendChild((XmlNode)xElemArm);
            xElemInput.AppendChild((XmlNode)xElemLevel);
            xElemRoot.AppendChild((XmlNode)xElemInput);

            XmlElement xElemLink = xDoc.CreateElement("link");
            XmlElement xEnable = xDoc.CreateElement("enable");
            xEnable.InnerText = _link.enable.ToString();
            XmlElement xPreset = xDoc.CreateElement("preset");
            xPreset.InnerText = _link.preset.ToString();
            XmlElement xOutput = xDoc.CreateElement("output");
            xOutput.InnerText = _link.output.ToString();
            XmlElement xMail = xDoc.CreateElement("mail");
            xMail.InnerText = _link.mail.ToString();
            XmlElement xCapture = xDoc.CreateElement("capture");
            xCapture.InnerText = _link.capture.ToString();
            XmlElement xUpload = xDoc.CreateElement("upload");
            xUpload.InnerText = _link.upload.ToString();
            XmlElement xRecord = xDoc.CreateElement("record");
            xRecord.InnerText = _link.record.ToString();
            XmlElement xSound = xDoc.CreateElement("sound");
            xSound.InnerText = _link.sound.ToString();

            // Append order fixes the child order inside link: enable, preset, output, mail,
            // capture, upload, record, sound. The readers look each child up by name, so they do
            // not depend on this order.
            xElemLink.AppendChild((XmlNode)xEnable);
            xElemLink.AppendChild((XmlNode)xPreset);
            xElemLink.AppendChild((XmlNode)xOutput);
            xElemLink.AppendChild((XmlNode)xMail);
            xElemLink.AppendChild((XmlNode)xCapture);
            xElemLink.AppendChild((XmlNode)xUpload);
            xElemLink.AppendChild((XmlNode)xRecord);
            xElemLink.AppendChild((XmlNode)xSound);

            xElemRoot.AppendChild((XmlNode)xElemLink);

            // The name enable is used both here and under link. The readers tell the two apart
            // only by full path: /config/link/enable versus /config/schedulelist/enable.
            XmlElement xElemSchedulelist = xDoc.CreateElement("schedulelist");
            XmlElement xEnable1 = xDoc.CreateElement("enable");
            xEnable1.InnerText = _schedulelist.enable.ToString();
            xElemSchedulelist.AppendChild((XmlNode)xEnable1);
            // Writes one schedule element per list entry, in list order, each holding value1 to
            // value4. An empty list yields a schedulelist element that holds only enable.
            for (int i = 0; i < _schedulelist.schedulelist.Count; i++)
            {
                XmlElement xSchedule = xDoc.CreateElement("schedule");
                XmlElement xValue1 = xDoc.CreateElement("value1"); xValue1.InnerText = _schedulelist.schedulelist[i].value1.ToString();
                XmlElement xValue2 = xDoc.CreateElement("value2"); xValue2.InnerText = _schedulelist.schedulelist[i].value2.ToString();
                XmlElement xValue3 = xDoc.CreateElement("value3"); xValue3.InnerText = _schedulelist.schedulelist[i].value3.ToString();
                XmlElement xValue4 = xDoc.CreateElement("value4"); xValue4.InnerText = _schedulelist.schedulelist[i].value4.ToString();
                xSchedule.AppendChild((XmlNode)xValue1);
                xSchedule.AppendChild((XmlNode)xValue2);
                xSchedule.AppendChild((XmlNode)xValue3);
                xSchedule.AppendChild((XmlNode)xValue4);
                xElemSchedulelist.AppendChild((XmlNode)xSchedule);
            }
            xElemRoot.AppendChild((XmlNode)xElemSchedulelist);

            // The document's InnerXml includes the XML declaration, so the result is a complete
            // document on a single line with no indentation.
            return xDoc.InnerXml;
        }

        /// <summary>
        /// Reads settings from the file or URL in xmlFile into a new XmlAlarm and leaves this
        /// instance unchanged. A missing element makes SelectSingleNode return null, and the
        /// InnerText access after it throws. Text that is not an integer makes Int32.Parse throw.
        /// Both cases, like load and syntax errors, end in the catch and return null.
        /// </summary>
        public override XmlParam Deserialize(string xmlFile)
        {

            try
            {
                XmlAlarm xmlObj = new XmlAlarm();
                // Clearing the list means the result holds exactly the schedule elements read from
                // the document, and nothing the constructor may have added.
                xmlObj._schedulelist.schedulelist.Clear();
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities that the
                // document references.
                xmlDoc.XmlResolver = null;
                //打开指定的XML文件
                xmlDoc.Load(xmlFile);
                XmlNode xNode = null;
                //节点的子节点的名称及其对应的值
                xNode = xmlDoc.SelectSingleNode("/config/motion/arm");
                // These fields have no fallback, unlike the schedule values below. An empty arm
                // element fails Int32.Parse and the whole read returns null. Int32.Parse does
                // allow surrounding whitespace, so <arm> 1 </arm> reads as 1.
                xmlObj._motion.arm = Int32.Parse(xNode.InnerText);
                xNode = xmlDoc.SelectSingleNode("/config/motion/sensitivity");
                xmlObj._motion.sensitivity = Int32.Parse(xNode.InnerText);
                xNode = xmlDoc.SelectSingleNode("/config/input/arm");
                xmlObj._input.arm = Int32.Parse(xNode.InnerText);
                xNode = xmlDoc.SelectSingleNode("/config/input/level");
                xmlObj._input.level = Int32.Parse(xNode.InnerText);
                // The link paths have no leading slash. Evaluated from the document node, they
                // still select the same children of /config/link.
                xNode = xmlDoc.SelectSingleNode("config/link/enable");
                xmlObj._link.enable = Int32.Parse(xNode.InnerText);
                xNode = xmlDoc.SelectSingleNode("config/link/preset");
                xmlObj._link.preset = Int32.Parse(xNode.InnerText);
                xNode = xmlDoc.SelectSingleNode("config/link/output");
                xmlObj._link.output = Int32.Parse(xNode.InnerText);
                xNode = xmlDoc.SelectSingleNode("config/link/mail");
                xmlObj._link.mail = Int32.Parse(xNode.InnerText);
                xNode = xmlDoc.SelectSingleNode("config/link/capture");
                xmlObj._link.capture = Int32.Parse(xNode.InnerText);
                xNode = xmlDoc.SelectSingleNode("config/link/upload");
                xmlObj._link.upload = Int32.Parse(xNode.InnerText);
                xNode = xmlDoc.SelectSingleNode("config/link/record");
                xmlObj._link.record = Int32.Parse(xNode.InnerText);
                xNode = xmlDoc.SelectSingleNode("config/link/sound");
                xmlObj._link.sound = Int32.Parse(xNode.InnerText);
                xNode = xmlDoc.SelectSingleNode("/config/schedulelist/enable");
                xmlObj._schedulelist.enable = Int32.Parse(xNode.InnerText);
                // SelectNodes returns an empty list when there are no schedule elements, so a
                // document without schedules gives an empty list, not an error. A schedule that
                // lacks one of value1 to value4 still fails, because SelectSingleNode returns null
                // for it.
                XmlNodeList nodes = xmlDoc.SelectNodes("/config/schedulelist/schedule");
                foreach (XmlNode xNodeChild in nodes)
                {
                    AlarmSchedule obj = new AlarmSchedule();
                    xNode = xNodeChild.SelectSingleNode("value1");
                    // An empty value element reads as 0 instead of failing. For example, <value1/>
                    // gives value1 = 0, while <value1>x</value1> still throws and makes the result
                    // null.
                    obj.value1 = Int32.Parse(String.IsNullOrEmpty(xNode.InnerText) ? "0" : xNode.InnerText);
                    xNode = xNodeChild.SelectSingleNode("value2");
                    obj.value2 = Int32.Parse(String.IsNullOrEmpty(xNode.InnerText) ? "0" : xNode.InnerText);
                    xNode = xNodeChild.SelectSingleNode("value3");
                    obj.value3 = Int32.Parse(String.IsNullOrEmpty(xNode.InnerText) ? "0" : xNode.InnerText);
                    xNode = xNodeChild.SelectSingleNode("value4");
                    obj.value4 = Int32.Parse(String.IsNullOrEmpty(xNode.InnerText) ? "0" : xNode.InnerText);
                    //加入制定集合
                    xmlObj._schedulelist.schedulelist.Add(obj);
                }
                return xmlObj;
            }
            catch (Exception)
            {
                // Every exception, including a missing file or an XML syntax error, is swallowed
                // here, so the caller receives only null and no cause.
                return null;
            }
        }

        /// <summary>
        /// Uses the same paths and rules as Deserialize, but parses XML text held in a string and
        /// returns the concrete XmlAlarm type. The output of GetXmlText can be passed straight in
        /// to rebuild the motion, input, link and schedule values.
        /// </summary>
        public XmlAlarm DeserializeByXml(string xmlDoc)
        {
            try
            {
                XmlAlarm xmlObj = new XmlAlarm();
                xmlObj._schedulelist.schedulelist.Clear();
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                //加载XML文本
                xmlDocument.LoadXml(xmlDoc);
                XmlNode xNode = null;
                //节点的子节点的名称及其对应的值
                xNode = xmlDocument.SelectSingleNode("/config/motion/arm");
                xmlObj._motion.arm = Int32.Parse(xNode.InnerText);
                xNode = xmlDocument.SelectSingleNode("/config/motion/sensitivity");
                xmlObj._motion.sensitivity = Int32.Parse(xNode.InnerText);
                xNode = xmlDocument.SelectSingleNode("/config/input/arm");
                xmlObj._input.arm = Int32.Parse(xNode.InnerText);
                xNode = xmlDocument.SelectSingleNode("/config/input/level");
                xmlObj._input.level = Int32.Parse(xNode.InnerText);
                xNode = xmlDocument.SelectSingleNode("config/link/enable");
                xmlObj._link.enable = Int32.Parse(xNode.InnerText);
                xNode = xmlDocument.SelectSingleNode("config/link/preset");
                xmlObj._link.preset = Int32.Parse(xNode.InnerText);
                xNode = xmlDocument.SelectSingleNode("config/link/output");
                xmlObj._link.output = Int32.Parse(xNode.InnerText);
                xNode = xmlDocument.SelectSingleNode("config/link/mail");
                xmlObj._link.mail = Int32.Parse(xNode.InnerText);
                xNode = xmlDocument.SelectSingleNode("config/link/capture");
                xmlObj._link.capture = Int32.Parse(xNode.InnerText);
                xNode = xmlDocument.SelectSingleNode("config/link/upload");
                xmlObj._link.upload = Int32.Parse(xNode.InnerText);
                xNode = xmlDocument.SelectSingleNode("config/link/record");
                xmlObj._link.record = Int32.Parse(xNode.InnerText);
                xNode = xmlDocument.SelectSingleNode("config/link/sound");
                xmlObj._link.sound = Int32.Parse(xNode.InnerText);
                xNode = xmlDocument.SelectSingleNode("/config/schedulelist/enable");
                xmlObj._schedulelist.enable = Int32.Parse(xNode.InnerText);
                XmlNodeList nodes = xmlDocument.SelectNodes("/config/schedulelist/schedule");
                foreach (XmlNode xNodeChild in nodes)
                {
                    AlarmSchedule obj = new AlarmSchedule();
                    xNode = xNodeChild.SelectSingleNode("value1");
                    obj.value1 = Int32.Parse(String.IsNullOrEmpty(xNode.InnerText) ? "0" : xNode.InnerText);
                    xNode = xNodeChild.SelectSingleNode("value2");
                    obj.value2 = Int32.Parse(String.IsNullOrEmpty(xNode.InnerText) ? "0" : xNode.InnerText);
                    xNode = xNodeChild.SelectSingleNode("value3");
                    obj.value3 = Int32.Parse(String.IsNullOrEmpty(xNode.InnerText) ? "0" : xNode.InnerText);
                    xNode = xNodeChild.SelectSingleNode("value4");
                    obj.value4 = Int32.Parse(String.IsNullOrEmpty(xNode.InnerText) ? "0" : xNode.InnerText);
                    //加入制定集合
                    xmlObj._schedulelist.schedulelist.Add(obj);
                }
                return xmlObj;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Holds the two motion values. Both stay 0 unless XML sets them, and they are written and read
    /// at config/motion/arm and config/motion/sensitivity.
    /// </summary>
    public class AlarmMotion
    {
        //布防
        private int _arm;
        //灰度差
        private int _sensitivity;

        #region 属性
        //布防
        public int arm
        {
            get { return _arm; }
            set { _arm = value; }
        }

        //灰度差
        public int sensitivity
        {
            get { return _sensitivity; }
            set { _sensitivity = value; }
        }

        #endregion

    }

    /// <summary>
    /// Holds eight integer link settings. Each is written and read as a same-named child of
    /// config/link, and all start at 0 in a new instance.
    /// </summary>
    public class AlarmLink
    {
        private int _enable;
        private int _preset;
        private int _output;
        private int _mail;
        private int _capture;
        private int _upload;
        private int _record;
        private int _sound;

        #region 属性

        public int enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        public int preset
        {
            get { return _preset; }
            set { _preset = value; }
        }

        public int output
        {
            get { return _output; }
            set { _output = value; }
        }

        public int mail
        {
            get { return _mail; }
            set { _mail = value; }
        }

        public int capture
        {
            get { return _capture; }
            set { _capture = value; }
        }

        public int upload
        {
            get { return _upload; }
            set { _upload = value; }
        }

        public int record
        {
            get { return _record; }
            set { _record = value; }
        }

        public int sound
        {
            get { return _sound; }
            set { _sound = value; }
        }

        #endregion
    }


    /// <summary>
    /// Holds the input arm and level values, written and read at config/input/arm and
    /// config/input/level. Both start at 0.
    /// </summary>
    public class AlarmInput
    {
        //布防
        private int _arm;
        //电平
        private int _level;

        #region 属性
        //布防
        public int arm
        {
            get { return _arm; }
            set { _arm = value; }
        }

        //电平
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        #endregion

    }
}
