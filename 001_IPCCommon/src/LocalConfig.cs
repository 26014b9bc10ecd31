/*
 * Holds the application's local settings as one shared object and writes it to, or reads it from,
 * the file named by FileName. Config hands out the current instance, and Load and Reset swap that
 * instance for a deserialized or a default one. Code must therefore read Config again afterwards
 * instead of keeping an old reference. Nested objects group media, path, login and other settings,
 * and each starts as a new default object, so a fresh config has no null sections. Save writes
 * whichever instance it is called on, and FileName must be set first.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using IPCDriver;
using IPCCommon.CoreObj;



namespace IPCCommon
{
    /// <summary>
    /// 本地配置
    /// </summary>
    [Serializable]
    public class LocalConfig
    {
        /// <summary>
        /// Private, so outside code cannot create instances and reaches the settings through
        /// Config.
        /// </summary>
        private LocalConfig() { }

        /// <summary>
        /// Starts as a default instance whose FileName is null, so Save returns false until a path
        /// is assigned.
        /// </summary>
        private static LocalConfig _config = new LocalConfig();
        public static LocalConfig Config
        {
            get { return LocalConfig._config; }
        }

        /// <summary>
        /// [XmlIgnore] keeps the file path out of XmlSerializer output, so the path is not stored
        /// inside the settings file itself.
        /// </summary>
        [XmlIgnore]
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        private string _fileName;

        public bool Save()
        {
            // A null or empty name means nothing is written and the result is false. Unlike Load,
            // Save catches nothing, so a failure while creating the folder or serializing reaches
            // the caller.
            if (string.IsNullOrEmpty(_fileName))
                return false;


            // Creates the missing parent folder first; for example, for C:\ipc\cfg\local.xml it
            // creates C:\ipc\cfg when that folder is absent.
            string dir = Path.GetDirectoryName(_fileName);
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            StaticRes.SerializeObj(this, _fileName);
            return true;
        }

        /// <summary>
        /// Reads from the FileName of the instance it is called on, but stores the result in the
        /// static slot rather than into this object.
        /// </summary>
        public bool Load()
        {
            try
            {
                // File.Exists is false for a null or empty name, so an unset FileName ends here
                // with false.
                if (!File.Exists(_fileName))
                {
                    return false;
                }
                // Replaces the shared instance and leaves this object unchanged, so callers must
                // read Config again to see the loaded values.
                _config = StaticRes.Deserialize<LocalConfig>(_fileName);
                return true;
            }
            catch (Exception)
            {
            }
            // Any exception while reading or parsing is swallowed and reported only as false, and
            // the shared instance stays as it was.
            return false;
        }
        /// <summary>
        /// 重置为默认值
        /// </summary>
        public void Reset()
        {
            // The new default object has no FileName, so one must be set on Config before Save can
            // write anything.
            _config = new LocalConfig();
        }



        /// <summary>
        /// 虚拟模式
        /// </summary>
        public bool VirtualMode
        {
            set { _virtualMode = value; }
            get { return _virtualMode; }
        }
        private bool _virtualMode = false;

        /// <summary>
        /// 调试模式
        /// </summary>
        public bool DebugMode
        {
            set { _debugMode = value; }
            get { return _debugMode; }
        }
        private bool _debugMode;

        /// <summary>
        /// DDNS
        /// </summary>
        public bool DDNS
        {
            set { _DDNS = value; }
            get { return _DDNS; }
        }
        private bool _DDNS;

        /// <summary>
        /// 报警声音文件
        /// </summary>
        public string SoundFile
        {
            set { _soundFile = value; }
            get { return _soundFile; }
        }
        private string _soundFile;

        /// <summary>
        /// 自动启动
        /// </summary>
        public bool AutoRun
        {
            set { _autoRun = value; }
            get { return _autoRun; }
        }
        private bool _autoRun;

        /// <summary>
        /// 自动连接设备
        /// </summary>
        public bool AutoConnectDevice
        {
            set { 
                _autoConnectAllDevice = value; 
            }
            get { return _autoConnectAllDevice; }
        }
        /// <summary>
        /// Defaults to true, unlike every other flag here, so a fresh or reset config reports
        /// AutoConnectDevice as on.
        /// </summary>
        private bool _autoConnectAllDevice = true;

        /// <summary>
        /// 多媒体配置
        /// </summary>
        public LocalConfigMedia Media
        {
            set { _media = value; }
            get { return _media; }
        }
        private LocalConfigMedia _media = new LocalConfigMedia();

        /// <summary>
        /// 路径配置
        /// </summary>
        public Paths Paths
        {
            set { _paths = value; }
            get { return _paths; }
        }

        private Paths _paths = new Paths();


        public LoginInfo UserInfo
        {
            set { _loginInfo = value; }
            get { return _loginInfo; }
        }
        private LoginInfo _loginInfo = new LoginInfo();


        public IPCConfigDefaultFiles IPCConfigDefaultFiles
        {
            set { _ipcconfigDefaultFiles = value; }
            get { return _ipcconfigDefaultFiles; }
        }
        /// <summary>
        /// 设备缺省配置设置
        /// </summary>
        private IPCConfigDefaultFiles _ipcconfigDefaultFiles = new IPCConfigDefaultFiles();

        public LastOperation LastOperation
        {
            set 
            { _lastOperation = value; }
            get { return _lastOperation; }
        }
        /// <summary>
        /// 最后操作
        /// </summary>
        private LastOperation _lastOperation = new LastOperation();
    }


    public class Paths
    {
        public string LocalFilesPath
        {
            set { _localFilesPath = value; }
            get { return _localFilesPath; }
        }
        /// <summary>
        /// The value a new Paths object starts with; a loaded settings file may replace it.
        /// </summary>
        private string _localFilesPath = @"c:\ipc";
    }



    /// <summary>
    /// 本地配置——多媒体配置
    /// </summary>
    public class LocalConfigMedia
    {
        /// <summary>
        /// 录像切片大小
        /// </summary>
        public int RecordSectionLen
        {
            set { _recordSectionLen = value; }
            get { return _recordSectionLen; }
        }
        /// <summary>
        /// 磁盘空间大小
        /// </summary>
        public int DiskFreeSpace
        {
            set { _diskFreeSpace = value; }
            get { return _diskFreeSpace; }
        }
        /// <summary>
        /// The only media number with a nonzero start value (1000); RecordSectionLen and
        /// RecordAutoCover start at 0 and false.
        /// </summary>
        private int _diskFreeSpace = 1000;

        public bool RecordAutoCover
        {
            set { _recordAutoCover = value; }
            get { return _recordAutoCover; }
        }
        /// <summary>
        /// 视频窗口配置
        /// </summary>
        public VideoPnlConfig VideoPnlConfig
        {
            set { _videoPnl = value; }
            get { return _videoPnl; }
        }

        private int _recordSectionLen;
        private bool _recordAutoCover;
        private VideoPnlConfig _videoPnl = new VideoPnlConfig();
    }


    /// <summary>
    /// 本地配置——登录信息
    /// </summary>
    public class LoginInfo
    {
        public string User
        {
            set { _user = value; }
            get { return _user; }
        }
        public string Password
        {
            set { _password = value; }
            get { return _password; }
        }

        public bool Remember
        {
            set { _remember = value; }
            get { return _remember; }
        }

        /// <summary>
        /// Empty strings rather than null, so a fresh LoginInfo can be displayed or compared
        /// without null checks.
        /// </summary>
        private string _user = "";
        private string _password = "";
        private bool _remember;
    }


    /// <summary>
    /// 视频窗口配置
    /// </summary>
    public class VideoPnlConfig
    {
        public string WinConfigFile
        {
            set { _winConfigFile = value; }
            get { return _winConfigFile; }
        }
        private string _winConfigFile = "";
    }

    /// <summary>
    /// 设备缺省配置文件
    /// </summary>
    public class IPCConfigDefaultFiles
    {
    }

    /// <summary>
    /// 最后操作
    /// </summary>
    public class LastOperation
    {
    }

}
