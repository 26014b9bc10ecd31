/*
 * Holds process-wide state as static members that any part of the program reads and writes: the
 * login flag and current user, the selected IPC and preview cell, the main form, the init
 * configuration and the on-screen-display settings. The path properties build working folders
 * under Config.Paths.LocalFilesPath and create each folder when it is read, so callers can use the
 * returned path at once. The plain fields and pass-through properties add no logic, so the last
 * value stored anywhere is what every reader sees.
 */
using System.Windows.Forms;
using IPCCommon.CoreObj;
using IPCDriver.Xml;
using System.IO;
using IPCEntity;
using static IPCCommon.LocalConfig;

namespace IPCCommon
{
    /// <summary>
    /// Runtime resource sharing.
    /// </summary>
    public static class RuntimeRes
    {
        /// <summary>
        /// A plain public field with no change notification, so code that must react to login has
        /// to read it again.
        /// </summary>
        public static bool Logined = false;
        /// <summary>
        /// Starts as an empty TUser rather than null, so reads before login get an object instead
        /// of a null reference.
        /// </summary>
        public static TUser CurUser = new TUser();
        private static IPC _ipcSelected;
        private static UCVideoCell _selectedCell ;

        //默认文件存储文件夹名称
        public const string RecordFileFolder = "RecordFiles";

        private static Form _mainForm;

        /// <summary>
        /// Selected ipciras obj.
        /// </summary>
        public static IPC IPCSelected
        {
            get { return _ipcSelected; }
            set { _ipcSelected = value; }
        }

        /// <summary>
        /// Current selected preview cell.
        /// </summary>
        public static UCVideoCell SelectedCell
        {
            get { return _selectedCell; }
            set { _selectedCell = value; }
        }

        /// <summary>
        /// Main form.
        /// </summary>
        public static Form MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        /// <summary>
        /// Root directory path of logic resources at running
        /// </summary>
        public static string LocalFilePath
        {
            get
            {
                // Checked on every read, so a folder deleted while the program runs is created
                // again on the next access.
                if (!Directory.Exists(Config.Paths.LocalFilesPath))
                {
                    Directory.CreateDirectory(Config.Paths.LocalFilesPath);
                }

                return Config.Paths.LocalFilesPath;
            }
        }

        /// <summary>
        /// Record files directory path at running
        /// </summary>
        public static string RecordFilesPath
        {
            get
            {
                // LocalFilePath's getter makes the root first, so for a root of C:\Data the result
                // is C:\Data\RecordFiles.
                string path = LocalFilePath + "\\" + RecordFileFolder;

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
        }

        /// <summary>
        /// Picture files directory path at running
        /// </summary>
        public static string CaptureFilesPath
        {
            get
            {
                // Each mention of LocalFilePath rereads the config and checks the root folder
                // again, up to three times per read of this property.
                if (!Directory.Exists(LocalFilePath + "\\CaptureFiles"))
                {
                    Directory.CreateDirectory(LocalFilePath + "\\CaptureFiles");
                }

                return LocalFilePath + "\\CaptureFiles";
            }
        }


        /// <summary>
        /// 通过远程下载录像等文件输出路径
        /// </summary>        
        public static string RecordFilesPathDownload
        {
            get
            {
                if (!Directory.Exists(LocalFilePath + "\\DownloadFiles"))
                {
                    Directory.CreateDirectory(LocalFilePath + "\\DownloadFiles");
                }

                return LocalFilePath + "\\DownloadFiles";
            }
        }

        /// <summary>
        /// Initilization configure.
        /// </summary>
        public static XmlInit InitConfig
        {
            get { return _initCfg; }
            set { _initCfg = value; }
        }

        /// <summary>
        /// Created up front so InitConfig is not null unless someone assigns null.
        /// </summary>
        private static XmlInit _initCfg = new XmlInit();

        /// <summary>
        /// Enable or disable On Screen Display.
        /// </summary>
        public static bool OSDEnable
        {
            get { return _osdEnable; }
            set { _osdEnable = value; }
        }
        private static bool _osdEnable = true;

        /// <summary>
        /// Color of On Screen Display.
        /// </summary>
        public static string OSDColor
        {
            get { return _osdColor; }
            set { _osdColor = value; }
        }
        /// <summary>
        /// Kept as hexadecimal text rather than a Color, so readers must parse it themselves.
        /// </summary>
        private static string _osdColor = "0x00ff00";

    }
}
