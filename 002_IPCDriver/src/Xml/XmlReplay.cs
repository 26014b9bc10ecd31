/*
 * Defines the XmlSerializer shapes of the replay requests and reports, all with the root element
 * config: a time-range file search, opening a file for playback, closing it, a progress report,
 * and local record and sound controls. Every class uses the same root name, so the root alone does
 * not identify a request; the caller picks the type to read it as. Record consumes these objects.
 * It parses start and stop, scales size from megabytes, opens a player when display.open is 1, and
 * reports position as a whole percent.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace IPCDriver.Xml
{
    [Serializable, XmlRoot("config")]
    public class XmlSearchRecordFile: XmlParam
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        private string _deviceid;
        
        /// <summary>
        /// 开始时间
        /// </summary>
        private string _start;

        /// <summary>
        /// 结束时间
        /// </summary>
        private string _stop;

        /// <summary>
        /// 通道
        /// </summary>
        private int _channel;

        /// <summary>
        /// 录像文件类型，2：报警录像文件；1：曰常录像；0：全
        /// </summary>
        private int _type;


        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        /// <summary>
        /// Record.DeviceSearchRecord hands this text to DateTime.Parse, so it must be a date and
        /// time the current culture can read; otherwise a FormatException is thrown.
        /// </summary>
        public string start
        {
            get { return _start; }
            set { _start = value; }
        }

        public string stop
        {
            get { return _stop; }
            set { _stop = value; }
        }

        /// <summary>
        /// Only the time range is copied into the native search; channel and type travel in the XML
        /// but are not read by Record.
        /// </summary>
        public int channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
    }

    [Serializable, XmlRoot("config")]
    public class XmlReplay : XmlParam
    {
        private string _deviceid;
        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        /// <summary>
        /// 文件名
        /// </summary>
        private string _filename;

        /// <summary>
        /// 文件大小
        /// </summary>
        private int _size = 0;

        /// <summary>
        /// 打开标记
        /// </summary>
        private XmlOpen _open = new XmlOpen();

        /// <summary>
        /// 长度
        /// </summary>
        private int _length;

        public string filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        /// <summary>
        /// In megabytes: StartRecordPlay multiplies it by 1024 * 1024 to get the byte total that
        /// progress is measured against.
        /// </summary>
        public int size
        {
            get { return _size; }
            set { _size = value; }
        }

        public int length
        {
            get { return _length; }
            set { _length = value; }
        }

        public XmlOpen open
        {
            get { return _open; }
            set { _open = value; }
        }

        private XmlDisplayInfo _display = new XmlDisplayInfo();

        /// <summary>
        /// display.open equal to 1 makes StartRecordPlay create a local player that draws into
        /// display.CtrlHandle.
        /// </summary>
        public XmlDisplayInfo display
        {
            get { return _display; }
            set { _display = value; }
        }
    }

    [Serializable, XmlRoot("config")]
    public class XmlReplayClose : XmlParam
    {
        private string _deviceid;

        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        private CloseRealVideo _close = new CloseRealVideo();
        public CloseRealVideo close
        {
            get { return _close; }
            set { _close = value; }
        }
    }

    [Serializable, XmlRoot("config")]
    public class XmlReplayProgress : XmlParam
    {
        
        private string _deviceid;
        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        /// <summary>
        /// Filled by PlayPosTimer_Tick as bytes received divided by the file size, times 100,
        /// truncated to an integer.
        /// </summary>
        private int _position;
        /// <summary>
        /// 进度，0~100
        /// </summary>
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
    }

    [Serializable, XmlRoot("config")]
    public class XmlReplayRecord : XmlParam
    {
        private string _deviceid;
        [XmlElement("deviceid")]
        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        /// <summary>
        /// record.value 1 starts local recording from the player; any other value stops it.
        /// </summary>
        private RecordControl _record = new RecordControl();
        [XmlElement("record")]
        public RecordControl record
        {
            get { return _record; }
            set { _record = value; }
        }
    }

    [Serializable, XmlRoot("config")]
    public class XmlReplaySoundControl : XmlParam
    {
        private string _deviceid;
        [XmlElement("deviceid")]
        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        /// <summary>
        /// sound.value 1 opens sound; any other value closes it.
        /// </summary>
        private SoundControl _sound = new SoundControl();
        [XmlElement("sound")]
        public SoundControl sound
        {
            get { return _sound; }
            set { _sound = value; }
        }
    }

}
