/*
 * Declares XML-serialisable parameter objects for device requests and replies: live sound control,
 * playback display and the recorded-file list. Classes deriving from XmlParam serialise with the
 * root element config, and the others appear as child elements named after the property that holds
 * them. Property names are the XML element names, so renaming one changes the wire format.
 */
using System;
using System.Xml.Serialization;

namespace IPCDriver.Xml
{
    /// <summary>
    /// 控制实时声音
    /// </summary>
    [Serializable, XmlRoot("config")]
    public class XmlRealSoundControl : XmlParam
    {
        private string _deviceid;
        public string deviceid
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        private int _channel = 0;
        public int channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        private int _stream = 0;
        public int stream
        {
            get { return _stream; }
            set { _stream = value; }
        }

        /// <summary>
        /// Created up front so a request always carries a sound element, with enable and value at 0
        /// unless set.
        /// </summary>
        private SoundControl _sound = new SoundControl();
        public SoundControl sound
        {
            get { return _sound; }
            set { _sound = value; }
        }
    }

    /// <summary>
    /// value 1 opens sound. Any other value closes it.
    /// </summary>
    public class SoundControl
    {
        private int _enable = 0;
        public int enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        private int _value = 0;
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
    }

    /// <summary>
    /// 回放打开标记
    /// </summary>
    public class XmlOpen
    {
    }

    /// <summary>
    /// 回放显示：open 1 解码显示，CtrlHandle 显示窗口句柄
    /// </summary>
    public class XmlDisplayInfo
    {
        /// <summary>
        /// Both fields default to 0, so a new object means no decoding and no window.
        /// </summary>
        private int _open = 0;
        public int open
        {
            get { return _open; }
            set { _open = value; }
        }

        private int _ctrlHandle = 0;
        public int CtrlHandle
        {
            get { return _ctrlHandle; }
            set { _ctrlHandle = value; }
        }
    }

    /// <summary>
    /// 录像文件，starttime 格式 yyyy-MM-dd HH:mm:ss
    /// </summary>
    public class RecordFile
    {
        private string _filename;
        public string filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        private int _size;
        public int size
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// Kept as the received text, so parsing to DateTime is left to the caller, using the
        /// format above.
        /// </summary>
        private string _starttime;
        public string starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }

        private int _type;
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
    }

    /// <summary>
    /// 录像文件查询结果
    /// </summary>
    [Serializable, XmlRoot("config")]
    public class XmlRecordFileResult : XmlParam
    {
        /// <summary>
        /// Starts empty, so a reply without files gives an empty list. Each item is written as a
        /// RecordFile element inside filelist, which is the serializer's default naming for list
        /// items.
        /// </summary>
        private System.Collections.Generic.List<RecordFile> _filelist = new System.Collections.Generic.List<RecordFile>();
        public System.Collections.Generic.List<RecordFile> filelist
        {
            get { return _filelist; }
            set { _filelist = value; }
        }
    }
}
