/*
 * Starts the client and routes device events. Main sets up logging and visual styles, calls Start,
 * then runs FrmMain. Start works from the program folder: it loads the local configuration and
 * languages, picks the current user from the database, creates the recording root named in
 * Initialize.xml, initialises the SDK and loads the cameras; the example program calls Start as
 * well. HandleEvent parses each device event's head, updates the matching camera's status and then
 * passes the event on.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IPCCommon;
using IPCCommon.CoreObj;
using IPCCommon.Localization;
using IPCDriver;
using IPCDriver.Xml;
using IPCEntity;
using Raltebex.DBInterface;
using StaticRes = IPCCommon.StaticRes;

namespace IPCClient
{
    /// <summary>
    /// 程序入口：加载配置、语言、数据库和设备，初始化 SDK，显示主窗口。
    /// </summary>
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            // With no arguments, Configure reads the log4net settings from the application's
            // configuration file, so logging is ready before anything else runs.
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            // Start runs before FrmMain is created, so configuration, user, SDK and cameras are
            // loaded by the time the form is built.
            Start();
            Application.Run(new FrmMain());
        }

        /// <summary>
        /// 程序目录为工作目录；本地配置、语言、数据库、当前用户、SDK 和设备列表。
        /// </summary>
        public static void Start()
        {
            // Relative paths used later resolve against the program folder whatever folder the
            // program was launched from, among them the recording root that CreateDirectory gets
            // from Initialize.xml.
            Directory.SetCurrentDirectory(Application.StartupPath);
            string configFile = Path.Combine(Application.StartupPath, "config", "LocalConfig.xml");
            LocalConfig.Config.FileName = configFile;
            LocalConfig.Config.Load();
            LocalConfig.Config.FileName = configFile;
            // A relative folder for the local files is taken from the program folder.
            LocalConfig.Config.Paths.LocalFilesPath = Path.Combine(Application.StartupPath, LocalConfig.Config.Paths.LocalFilesPath);
            LangMng.Load();

            TUser user = DBHelper.GetRecords(typeof(TUser).Namespace, TUser.TableNameCns, "").Cast<TUser>()
                .FirstOrDefault(u => u.UserName == LocalConfig.Config.UserInfo.User);
            // When no stored user has the configured name, RuntimeRes.CurUser is left as it was.
            if (user != null)
            {
                RuntimeRes.CurUser = user;
            }

            string initFile = Path.Combine(Application.StartupPath, "xml", "Initialize", "Initialize.xml");
            // Brivilio 驱动只在录像根目录已存在时录到那里，否则录到 c:\。
            Directory.CreateDirectory(((XmlInit)new XmlInit().Deserialize(initFile)).record.root);
            ErrorCode initResult = IPCSDK.Init(initFile, IPCProvider.HJ);
            // A failed SDK start only shows an error box; Start goes on and still loads the
            // cameras.
            if (initResult != ErrorCode.Succeed)
            {
                MsgBox.Error("SDK 初始化失败：" + initResult);
            }
            IPCMng.LoadIPC();
        }

        /// <summary>
        /// 设备事件：按事件设置设备状态，再转给 Events.IPCCallback。
        /// </summary>
        public static void HandleEvent(string head, string body, int bodyType, int userData1, int userData2)
        {
            XmlEventHead eventHead = StaticRes.DeserializeFromText<XmlEventHead>(head);
            IPC ipc = IPCMng.GetIPC(eventHead.deviceid);
            if (ipc != null)
            {
                // Event codes not listed here leave the camera's status unchanged.
                switch ((E_Event_Code)eventHead.EventCode)
                {
                    case E_Event_Code.Device_Connect_Succeed:
                    case E_Event_Code.Alarm_Device_Motion_Stop:
                    case E_Event_Code.Alarm_Device_IO_Stop:
                        ipc.Status = IPCStatus.Normal;
                        break;
                    case E_Event_Code.Device_OffLine:
                    case E_Event_Code.Device_Connect_Failed:
                    case E_Event_Code.Device_Connect_Timeout:
                    case E_Event_Code.Device_Password_Invalid:
                    case E_Event_Code.Device_ID_Error:
                        ipc.Status = IPCStatus.Offline;
                        break;
                    case E_Event_Code.Alarm_Device_Motion_Start:
                    case E_Event_Code.Alarm_Device_IO_Start:
                        ipc.Status = IPCStatus.Alarm;
                        break;
                }
            }
            // The event is forwarded even when no camera has the event's device id, and then ipc
            // is null.
            Events.OnIPCCallback(eventHead, ipc, body, (XmlDataType)bodyType, userData1, userData2);
        }
    }
}
