/*
 * Defines XML payload classes whose root element is config. They cover a real-time record control
 * request, which names a device, channel and stream and carries a nested record switch; a
 * recording configuration with package and disk settings; and, in a second namespace, a PTZ
 * configuration tree with start, preset, speed and cruise parts. Each nested object is created
 * when its parent is, so a freshly built instance serializes the full element tree with the field
 * defaults. Under XmlSerializer each public property becomes an element named after the property,
 * except where XmlElement renames it.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using IPCDriver.Xml;
using System.Xml.Schema;

namespace IPCDriver.Xml
{/// <summary>
 /// 控制实时录像
 /// </summary>
    [Serializable, XmlRoot("config")]
    public class XmlRealRecordControl : XmlParam
    {
        /// <summary>
        /// No default, so until set it stays null and XmlSerializer writes no deviceid element.
        /// </summary>
        private string _deviceid;
        public string deviceid
        {
            get
            { return _deviceid; }
            set { _deviceid = value; }

        }

        private int _channel = 0;
        public int channel
        {
            get
            { return _channel; }
            set { _channel = value; }
        }

        private int _stream = 0;
        public int stream
        {
            get
            { return _stream; }
            set { _stream = value; }
        }
        /// <summary>
        /// Created eagerly so the record element is written even when the caller sets only its
        /// inner values.
        /// </summary>
        private RecordControl _record = new RecordControl();
        public RecordControl record
        {
            get
            { return _record; }
            set { _record = value; }
        }
    }

    /// <summary>
    /// Record switch: enable starts at 1 and value at 0, so a default instance is enabled with
    /// recording off.
    /// </summary>
    public class RecordControl
    {
        /// <summary>
    /// 控制启用或禁止
    /// </summary>
        private int _enable = 1;
        public int enable
        {
            get
            { return _enable; }
            set { _enable = value; }
        }

    /// <summary>
    /// 0:关闭 1:录像
    /// </summary>
        private int _value = 0;
        public int value
        {
            get
            { return _value; }
            set { _value = value; }
        }



    }

    /// <summary>
    /// Recording settings; the backing field is _path but the element is root, and the empty
    /// default still produces an empty root element.
    /// </summary>
    public class RecordConfig
    {
        private string _path="";
        public string root
        {
            get
            { return _path; }
            set { _path = value; }
        }

        private int _type=0;
        /// <summary>
        /// 录像方式
        /// 0:连续录像
        /// 1:分包录像
        /// </summary>
        public int type
        {
            get
            { return _type; }
            set { _type = value; }
        }
        private int _rate=0;
        public int rate
        {
            get
            { return _rate; }
            set { _rate = value; }
        }
        /// <summary>
        /// package and disk are created with the object, so their defaults are written unless
        /// replaced.
        /// </summary>
        private RecordControlPackage _package = new RecordControlPackage();
        public RecordControlPackage package
        {
            get
            { return _package; }
            set { _package = value; }
        }
        private RecordControlDisk _disk = new RecordControlDisk();
        public RecordControlDisk disk
        {
            get
            { return _disk; }
            set { _disk = value; }
        }
    }

    /// <summary>
    /// recordTime is written as the time element; time and size both start at 300.
    /// </summary>
    public class RecordControlPackage
    {
        private int _time = 300;
        [XmlElement("time")]
        public int recordTime
        {
            get
            { return _time; }
            set { _time = value; }
        }
        private int _size = 300;
        public int size
        {
            get
            { return _size; }
            set { _size = value; }
        }
    }

    /// <summary>
    /// _cover backs the overwrite element; reserved starts at 1000 and overwrite at 1.
    /// </summary>
    public class RecordControlDisk
    {
        private int _reserved = 1000;
        public int reserved
        {
            get
            { return _reserved; }
            set { _reserved = value; }
        }
        private int _cover = 1;
        public int overwrite
        {
            get
            { return _cover; }
            set { _cover = value; }
        }
    }
    
}

namespace IPCDriver.XmlDevCfg
{
    /// <summary>
    /// 控制云台
    /// </summary>
    [Serializable, XmlRoot("config")]
    public class XmlPTZ : XmlParam
    {
        /// <summary>
        /// led has no explicit default and starts at 0.
        /// </summary>
        private int _led;
        public int led
        {
            get
            { return _led; }
            set { _led = value; }
        }
        /// <summary>
        /// start and speed are created with the object, so both sub-trees are present in the output
        /// unless replaced.
        /// </summary>
        private PTZConfigStart _start = new PTZConfigStart();
        public PTZConfigStart start
        {
            get
            { return _start; }
            set { _start = value; }
        }


        private PTZConfigSpeed _speed = new PTZConfigSpeed();
        public PTZConfigSpeed speed
        {
            get
            { return _speed; }
            set { _speed = value; }
        }
    }

    public class PTZConfigStart
    {
        private int _center = 0;
        public int center
        {
            get
            { return _center; }
            set { _center = value; }
        }
        private PTZConfigPreset _preset = new PTZConfigPreset();
        public PTZConfigPreset preset
        {
            get
            { return _preset; }
            set { _preset = value; }
        }
        private int _patrol = 0;
        public int patrol
        {
            get
            { return _patrol; }
            set { _patrol = value; }
        }
    }

    /// <summary>
    /// Value is written as the lower-case value element; enable and Value start at 0.
    /// </summary>
    public class PTZConfigPreset
    {
        private int _enable;
        public int enable
        {
            get
            { return _enable; }
            set { _enable = value; }

        }
        private int _value;
        [XmlElement("value")]
        public int Value
        {
            get
            { return _value; }
            set { _value = value; }

        }
    }

    /// <summary>
    /// Holds a manual value and a cruise block that is created with it.
    /// </summary>
    public class PTZConfigSpeed
    {
        private int _manual = 0;
        public int manual
        {
            get
            { return _manual; }
            set { _manual = value; }
        }
        private PTZConfigCruise _cruise = new PTZConfigCruise();
        public PTZConfigCruise cruise
        {
            get
            { return _cruise; }
            set { _cruise = value; }
        }
    }

    //速度
    public class PTZConfigCruise
    {
        /// <summary>
        /// The four direction values of the cruise block each start at 0.
        /// </summary>
        private int _up = 0;
        public int up
        {
            get
            { return _up; }
            set { _up = value; }
        }
        private int _down = 0;
        public int down
        {
            get
            { return _down; }
            set { _down = value; }
        }
        private int _left = 0;
        public int left
        {
            get
            { return _left; }
            set { _left = value; }
        }
        private int _right = 0;
        public int right
        {
            get
            { return _right; }
            set { _right = value; }
        }


    }
}
