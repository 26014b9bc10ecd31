/*
 * Puts two device drivers behind one static facade for IP cameras. Init creates both drivers and
 * wraps the private forwarding methods in delegates kept in static fields. It then starts device
 * search on the local adapters and initialises the drivers with a shared event handler. Most
 * public operations build an XML request from the camera's entity data, pick a driver from the
 * provider Utils.GetDeviceType derives from the device GUID, and return that driver's ErrorCode
 * unchanged. Driver callbacks reach callers through the static events, which fire only when
 * something has subscribed. All state is static and shared by every caller.
 */
using System;

using System.Linq;

using IPCDriver;
using DevComponents.DotNetBar;
using System.IO;
using System.Xml;
using IPCCommon.CoreObj;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Media;
using System.Configuration;
using IPCDriver.Xml;

namespace IPCCommon
{
    public static class IPCSDK
    {
        /// <summary>
        /// Same six values that EventCallback receives from a driver, so subscribers see exactly
        /// what the driver reported.
        /// </summary>
        public delegate void EventCallbackHandler(string head, int headXmlType, string body, int bodyXmlType,
        int userdata1, int userdata2);
        /// <summary>
        /// Raised synchronously inside EventCallback, so a slow or throwing subscriber runs inside
        /// the driver's own callback call.
        /// </summary>
        public static event EventCallbackHandler IPCEvent;                      //事件回调事件，SDK有事件发生时进行回调

        public static event ReplayPositionCallback ReplayCallbackEvent;         //回放回调事件，进度条有变化进行回调
        public static event ReplayPositionCallback DownloadCallbackEvent;       //下载回放回调事件，下载进度有变化进行回调
        public static event DeviceSearchResultEventHandle DeviceSearchResultCallbackEvent;  //IPC搜索回调回调事件，搜索到设备时进行回调
        public static event RemoteSnapCallback RemoteSnapCallbackEvent;         //获取抓图数据回调事件。如果是远程抓图，在此回调抓图数据

        /// <summary>
        /// Driver chosen by the sdkProvider given to Init. It is also the only driver that receives
        /// device search setup and SearchDevice requests.
        /// </summary>
        public static IIPC DevSDK = null;
        /// <summary>
        /// Always created with the Brivilio provider, whatever Init was given. Routed calls use it
        /// only for devices whose GUID maps to that provider.
        /// </summary>
        public static IIPC DevBrivilio = null;
        /// <summary>
        /// These fields keep the delegate objects handed to the drivers referenced for as long as
        /// the class is loaded. They stay null until Init assigns them.
        /// </summary>
        private static IPCEventCallbackHandler _eventCallbackHandler = null;
        private static ReplayPositionCallback _replayCallbackHandler = null;
        private static ReplayPositionCallback _downloadCallbackHandler = null;
        private static DeviceSearchResultEventHandle _deviceSearchCallbackHandler = null;
        private static RemoteSnapCallback _remoteSnapCallbackHandler = null;
        
        /// <summary>
        /// 事件回调
        /// 通知SDK有事件发送
        /// </summary>
        /// <param name="head"></param>
        /// <param name="headXmlType"></param>
        /// <param name="body"></param>
        /// <param name="bodyXmlType"></param>
        /// <param name="userdata1"></param>
        /// <param name="userdata2"></param>
        /// <returns></returns>
        static bool EventCallback(string head, int headXmlType, string body, int bodyXmlType,
            int userdata1, int userdata2)
        {
            // The null check is needed because invoking an event with no subscribers would throw
            // NullReferenceException.
            if (IPCEvent != null)
            {
                IPCEvent(head, headXmlType, body, bodyXmlType, userdata1, userdata2);
            }
            // Returns true whether or not anyone subscribed, so the driver always sees the event
            // as accepted.
            return true;
        }

        /// <summary>
        /// 回放进度条回调
        /// 通知SDK进度条有变化
        /// </summary>
        /// <param name="szHeader"></param>
        /// <param name="eDataType"></param>
        /// <param name="nUserData1"></param>
        /// <param name="nUserData2"></param>
        static void ReplayCallback(string szHeader, XmlDataType eDataType, int nUserData1, int nUserData2)
        {
            // Reached through _replayCallbackHandler, which ReplayStart hands to whichever driver
            // plays the file. Progress is dropped silently when nothing is subscribed.
            if (ReplayCallbackEvent != null)
            {
                ReplayCallbackEvent(szHeader, eDataType, nUserData1, nUserData2);
            }
        }
        
        /// <summary>
        /// 下载进度条回调
        /// 通知SDK下载进度条有变化
        /// </summary>
        /// <param name="szHeader"></param>
        /// <param name="eDataType"></param>
        /// <param name="nUserData1"></param>
        /// <param name="nUserData2"></param>
        static void DownloadCallback(string szHeader, XmlDataType eDataType, int nUserData1, int nUserData2)
        {
            // Same forwarding as ReplayCallback, but fed by the handler RecordDownload hands to
            // the driver, so replay and download progress stay on separate events.
            if (DownloadCallbackEvent != null)
            {
                DownloadCallbackEvent(szHeader, eDataType, nUserData1, nUserData2);
            }
        }
        
        /// <summary>
        /// 搜索设备回调
        /// 通知SDK搜到设备
        /// </summary>
        /// <param name="szParameter"></param>
        /// <param name="eType"></param>
        /// <param name="nUserData1"></param>
        /// <param name="nUserData2"></param>
        static void DeviceSearchCallback(string szParameter, XmlDataType eType, int nUserData1, int nUserData2)
        {
            // Reached only through the handler Init registers with DevSDK.InitDeviceSearchSDK.
            // Search results from the other driver never come here.
            if (DeviceSearchResultCallbackEvent != null)
            {
                DeviceSearchResultCallbackEvent(szParameter, eType, nUserData1, nUserData2);
            }
        }

        /// <summary>
        /// 抓图回调。
        /// 如果请求了远程抓图（RemoteSnap），则设备返回图片数据时此方法被触发
        /// </summary>
        /// <param name="szHeader">图片数据的相关信息</param>
        /// <param name="eDataType"></param>
        /// <param name="pBuffer">图片数据</param>
        /// <param name="nBufferLength">图片数据长度</param>
        /// <param name="nUserData1"></param>
        /// <param name="nUserData2"></param>
        static void RemoteSnapCallback(string szHeader, XmlDataType eDataType, IntPtr pBuffer, int nBufferLength, int nUserData1, int nUserData2)
        {
            // The pointer and length pass through untouched. This method copies nothing, so
            // subscribers receive exactly the buffer the driver supplied.
            if (RemoteSnapCallbackEvent != null)
            {
                RemoteSnapCallbackEvent(szHeader, eDataType, pBuffer, nBufferLength, nUserData1, nUserData2);
            }
        }      

        /// <summary>
        /// 监控SDK初始化
        /// </summary>
        /// <param name="configfile"></param>
        /// <returns></returns>
        public static ErrorCode Init(string configfile, IPCProvider sdkProvider)
        {
            // Created from the caller's provider. If sdkProvider is itself Brivilio, two separate
            // Brivilio driver instances exist, and only DevBrivilio receives Brivilio-routed
            // calls.
            DevSDK = IPCDriverFactory.CreateIPCSDK(sdkProvider);
            // All handlers are built before either driver receives one. Init must run before any
            // other method here, because every method dereferences DevSDK or DevBrivilio and would
            // throw NullReferenceException while they are still null.
            _eventCallbackHandler = new IPCEventCallbackHandler(EventCallback);
            _replayCallbackHandler = new ReplayPositionCallback(ReplayCallback);
            _downloadCallbackHandler = new ReplayPositionCallback(DownloadCallback);
            _deviceSearchCallbackHandler = new DeviceSearchResultEventHandle(DeviceSearchCallback);
            _remoteSnapCallbackHandler = new RemoteSnapCallback(RemoteSnapCallback);


            //初始化设备搜索SDK
            IPAddress[] localIPs = GetLocalIP();
            // The wait value of 5 goes to the search driver as given. It is not used anywhere else
            // here.
            XmlSearchDevice searchCfg = new XmlSearchDevice();
            searchCfg.wait = 5;
            foreach (IPAddress ip in localIPs)
            {
                if (ip.IsIPv6LinkLocal || ip.IsIPv6Multicast || ip.IsIPv6SiteLocal || ip.IsIPv6Teredo)
                    continue;
                
                DeviceSearchResultAdapter info = new DeviceSearchResultAdapter();
                info.address = ip.ToString();
                searchCfg.adapterlist.Add(info);
            }
            // Search is set up on DevSDK before either driver's Init runs. The call still happens
            // with an empty adapter list when every address was filtered out.
            DevSDK.InitDeviceSearchSDK(searchCfg, _deviceSearchCallbackHandler);

            //初始化监控SDK
            DevBrivilio = IPCDriverFactory.CreateIPCSDK(IPCDriver.IPCProvider.Brivilio);
            // Only when the app setting "version" is exactly "1" is the Brivilio driver initialised.
            // Otherwise DevBrivilio is still created but never given the event handler, so any call
            // routed to it runs on an uninitialised driver.
            ErrorCode rt = ErrorCode.Succeed;
            // The AppSettings indexer yields null for a missing key, which compares unequal to
            // "1", so a configuration without the key also skips Brivilio initialisation.
            if (ConfigurationManager.AppSettings["version"] == "1")//专版启动
            {
                rt = DevBrivilio.Init(configfile, _eventCallbackHandler);
            }
            // DevSDK.Init runs even when the Brivilio Init failed, so DevSDK may be initialised
            // while this method still returns the Brivilio failure.
            ErrorCode rtSDK = DevSDK.Init(configfile, _eventCallbackHandler);

            // The first driver that failed gives the result; Succeed only when both initialised.
            return rt != ErrorCode.Succeed ? rt : rtSDK;
        }

        /// <summary>
        /// 登录视频
        /// </summary>
        /// <param name="chnlID"></param>
        /// <returns></returns>
        public static ErrorCode OpenDevice(IPC ipc)
        {

            // The login request is filled entirely from ipc.Entity. Nothing here checks these
            // values before they reach the driver.
            IPCDriver.Xml.XmlLogin loginCfg = new XmlLogin();
            loginCfg.address = ipc.Entity.IP;
            loginCfg.deviceid = ipc.Entity.Uid;
            // link becomes 1 only when UIDValid is exactly 1. Any other value, such as 0 or 3,
            // sends 2.
            loginCfg.link = (ipc.Entity.UIDValid == 1) ? 1 : 2;
            loginCfg.password = ipc.Entity.Pwd;
            loginCfg.port = ipc.Entity.Port;
            loginCfg.user = ipc.Entity.UserName;

            // The message is printed before the attempt, so it appears even when the login fails.
            StaticRes.PrintMsg(ipc.GUID, "连接设备", true);
            ErrorCode rt = ErrorCode.Unknown;
            // Every routed call picks the driver from the device GUID. Brivilio devices go to
            // DevBrivilio, and every other provider falls through to DevSDK.
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.OpenDevice(loginCfg);
            }
            else
            {
                rt = DevSDK.OpenDevice(loginCfg);
            }
            // Unlike CloseDevice, this method leaves ipc.Status unchanged whatever the result.
            return rt;
        }
        /// <summary>
        /// 登出IPC
        /// </summary>
        /// <param name="chnlID"></param>
        /// <returns></returns>
        public static ErrorCode CloseDevice(IPC ipc)
        {
            // The logout request carries only the device id, taken from Entity.Uid.
            XmlLogout cfg = new XmlLogout();
            cfg.deviceid = ipc.Entity.Uid;

            StaticRes.PrintMsg(ipc.GUID, "登出设备", true);
            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.CloseDevice(cfg);
            }
            else
            {
                rt = DevSDK.CloseDevice(cfg);
            }

            // Status turns Offline only on success. A failed logout leaves the previous status in
            // place.
            if (rt == ErrorCode.Succeed)
                ipc.Status = IPCStatus.Offline;
            return rt;
        }

        /// <summary>
        /// 开启视频
        /// </summary>
        /// <param name="chnlID"></param>
        /// <param name="playWnd"></param>
        /// <returns></returns>
        public static ErrorCode OpenVideo(IPC ipc, IntPtr ctrlHandle)
        {
            // Logs in on demand when the device is not connected. A failed login returns its own
            // error code, and no video request is sent.
            if (!ipc.Connected)
            {
                ErrorCode temprt = OpenDevice(ipc);
                if (temprt != ErrorCode.Succeed)
                {
                    StaticRes.PrintMsg(ipc.GUID, "打开设备失败", true);
                    return temprt;
                }
            }

            StaticRes.PrintMsg(ipc.GUID, "请求视频", true);
            IPCDriver.Xml.XmlRequestVideo requestVideoCfg = new XmlRequestVideo();
            // Channel 0 is always requested. The display window is the control handle converted to
            // an int.
            requestVideoCfg.channel = 0;
            requestVideoCfg.deviceid = ipc.Entity.Uid;
            requestVideoCfg.display.open = 1;
            requestVideoCfg.display.window = ctrlHandle.ToInt32();
            // The stream starts from ipc.streamModel and may be remapped by UpdateStream before
            // the driver sees it.
            requestVideoCfg.stream = ipc.streamModel;

            requestVideoCfg = UpdateStream(requestVideoCfg);

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.RealVideoStart(requestVideoCfg);
            }
            else
            {
                rt = DevSDK.RealVideoStart(requestVideoCfg);
            }
            return rt;
        }
        /// <summary>
        /// 根据IPCUID判断公司
        /// </summary>
        /// <param name="xmlData"></param>
        /// <returns></returns>
        static XmlRequestVideo UpdateStream(XmlRequestVideo xmlVR)
        {
            // The configuration file under the application's startup folder is loaded again on
            // every OpenVideo call. A missing or malformed file throws out of OpenVideo.
            XmlDocument xml = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities referenced by the
            // file.
            xml.XmlResolver = null;
            xml.Load(Application.StartupPath + "\\xml\\Initialize\\Initialize.xml");
            // Each matched node is a host element under config/serverlist/server. It may carry key
            // and company attributes.
            XmlNodeList node = xml.SelectNodes("config/serverlist/server/host");

            foreach (XmlNode x in node)
            {
                XmlAttribute attrKey = x.Attributes["key"];
                if (attrKey != null)
                {
                    // Matching is by substring, in document order. For example, key "AB12" matches
                    // deviceid "XYAB1234". A matching host without company "1", or with a stream
                    // outside 0 and 1, falls through to the next host.
                    if (xmlVR.deviceid.Contains(attrKey.Value))
                    {
                        XmlAttribute attrCompany = x.Attributes["company"];
                        if (attrCompany != null)
                        {
                            if (attrCompany.Value == "1")//1：表示深圳三杰 ；0：浙江大华
                            {
                                // Stream 0 becomes 1 and stream 1 becomes 2. The first such remap
                                // returns at once. Any other stream value continues the loop
                                // unchanged.
                                switch (xmlVR.stream)
                                {
                                    case 0://主码
                                        xmlVR.stream = 1;
                                        return xmlVR;
                                    case 1://辅码1
                                        xmlVR.stream = 2;
                                        return xmlVR;
                                }
                            }
                        }
                    }
                }
            }

            // Reached when no host both matches and remaps, so the stream the caller set is
            // returned as it was.
            return xmlVR;
        }

        /// <summary>
        /// 实时视频-声音控制
        /// </summary>
        /// <param name="chnlID"></param>
        /// <returns></returns>
        public static ErrorCode RealSoundControl(IPC ipc, bool enable)
        {
            IPCDriver.Xml.XmlRealSoundControl cfg = new XmlRealSoundControl();
            cfg.channel = 0;
            cfg.deviceid = ipc.Entity.Uid;
            // The stream is fixed at 1 here regardless of ipc.streamModel. sound.enable is always
            // 1, while sound.value carries the on or off choice.
            cfg.stream = 1;
            cfg.sound.enable = 1;
            cfg.sound.value = enable ? 1 : 0;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.RealSoundControl(cfg);
            }
            else
            {
                rt = DevSDK.RealSoundControl(cfg);
            }
            return rt;
        }

        /// <summary>
        /// 实时视频-录像控制
        /// </summary>
        /// <param name="chnlID"></param>
        /// <param name="enable"></param>
        /// <param name="filename"></param>
        /// <param name="type"></param>
        /// <param name="duration"></param>
        /// <returns></returns>
        public static ErrorCode RealRecordControl(IPC ipc, RecordControl recordControl, bool enable)
        {
            IPCDriver.Xml.XmlRealRecordControl cfg = new XmlRealRecordControl();
            cfg.deviceid = ipc.Entity.Uid;
            // The caller's RecordControl is placed into the request unchanged, so its contents
            // decide what the driver records.
            cfg.record = recordControl;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.RealRecordControl(cfg);
            }
            else
            {
                rt = DevSDK.RealRecordControl(cfg);
            }
            return rt;
        }

        /// <summary>
        /// 实时视频-图片抓拍控制
        /// </summary>
        /// <param name="chnlID"></param>
        /// <param name="cfg"></param>
        /// <returns></returns>
        public static ErrorCode RealCaptureControl(IPC ipc, CaptureControl cfg)
        {
            IPCDriver.Xml.XmlRealCaptureControl xmlCC = new XmlRealCaptureControl();
            xmlCC.deviceid = ipc.Entity.Uid;
            // Like RealRecordControl, the capture settings pass straight through. Only the device
            // id is added here.
            xmlCC.capture = cfg;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.RealCapture(xmlCC);
            }
            else
            {
                rt = DevSDK.RealCapture(xmlCC);
            }
            return rt;
        }

        /// <summary>
        /// 实时视频-语音对讲控制
        /// </summary>
        /// <param name="chnlID"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        public static ErrorCode RealTalkControl(IPC ipc, bool enable)
        {
            IPCDriver.Xml.XmlTalk cfg = new XmlTalk();
            cfg.deviceid = ipc.Entity.Uid;
            // Talk is turned on by sending 1 and off by sending 0. No other field is set.
            cfg.value = enable ? 1 : 0;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.RealTalk(cfg);
            }
            else
            {
                rt = DevSDK.RealTalk(cfg);
            }
            return rt;
        }

        /// <summary>
        /// 关闭视频
        /// </summary>
        /// <param name="chnlID"></param>
        /// <returns></returns>
        public static ErrorCode RealVideoClose(IPC ipc)
        {
            StaticRes.PrintMsg(ipc.GUID, "关闭视频", true);
            // This is the only routed method that catches exceptions. Any exception, including one
            // from GetDeviceType or a null entity, is logged and reported as ErrorCode.Unknown.
            try
            {
                IPCDriver.Xml.XmlRealVideoClose cfg = new XmlRealVideoClose();
                cfg.channel = 0;
                cfg.deviceid = ipc.Entity.Uid;
                // The stream is fixed at 1, matching RealSoundControl, and close.enable and
                // close.value are both 1 for every stop.
                cfg.stream = 1;
                cfg.close.enable = 1;
                cfg.close.value = 1;

                ErrorCode rt = ErrorCode.Unknown;
                if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
                {
                    rt = DevBrivilio.RealVideoStop(cfg);
                }
                else
                {
                    rt = DevSDK.RealVideoStop(cfg);
                }
                return rt;
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
                return ErrorCode.Unknown;
            }
        }

        /// <summary>
        ///  开始回放
        /// </summary>
        /// <param name="chnlID"></param>
        /// <param name="playWnd"></param>
        /// <returns></returns>
        public static ErrorCode ReplayStart(IPC ipc, IntPtr winCtrl, RecordFile file)
        {
            IPCDriver.Xml.XmlReplay cfg = new XmlReplay();
            cfg.deviceid = ipc.Entity.Uid;
            cfg.filename = file.filename;
            // Replay uses display.CtrlHandle where live video uses display.window. Both come from
            // the caller's window handle.
            cfg.display.CtrlHandle = winCtrl.ToInt32();
            cfg.display.open = 1;
            cfg.size = file.size;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                // Hands the shared replay progress handler with user-data values 0 and 0. Progress
                // from the chosen driver then reaches ReplayCallbackEvent.
                rt = DevBrivilio.ReplayEx(cfg, _replayCallbackHandler, 0, 0);
            }
            else
            {
                rt = DevSDK.ReplayEx(cfg, _replayCallbackHandler, 0, 0);
            }
            return rt;
        }

        /// <summary>
        /// 停止回放
        /// </summary>
        /// <param name="chnlID"></param>
        /// <returns></returns>
        public static ErrorCode ReplayStop(IPC ipc)
        {
            IPCDriver.Xml.XmlReplayClose cfg = new XmlReplayClose();
            cfg.deviceid = ipc.Entity.Uid;
            // Every stop sends close.enable and close.value as 1. The request carries no channel
            // or stream.
            cfg.close.enable = 1;
            cfg.close.value = 1;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.ReplayStop(cfg);
            }
            else
            {
                rt = DevSDK.ReplayStop(cfg);
            }
            return rt;
        }

        /// <summary>
        /// 声音控制
        /// </summary>
        /// <param name="chnlID"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        public static ErrorCode ReplaySoundControl(IPC ipc, bool enable)
        {
            IPCDriver.Xml.XmlReplaySoundControl cfg = new XmlReplaySoundControl();
            cfg.deviceid = ipc.Entity.Uid;
            cfg.sound.enable = 1;
            // Same enable/value pattern as live sound: enable is always 1, and true sends value 1.
            cfg.sound.value = enable ? 1 : 0;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.ReplaySoundControl(cfg);
            }
            else
            {
                rt = DevSDK.ReplaySoundControl(cfg);
            }
            return rt;
        }

        /// <summary>
        /// 回放抓图
        /// </summary>
        /// <param name="chnlID"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static ErrorCode ReplayCapture(IPC ipc, string fileName)
        {
            IPCDriver.Xml.XmlReplayCapture cfg = new XmlReplayCapture();
            cfg.deviceid = ipc.Entity.Uid;
            cfg.capture.enable = 1;
            // The snapshot is written to the file name the caller supplies. capture.enable and
            // capture.value are both fixed at 1.
            cfg.capture.filename = fileName;
            cfg.capture.value = 1;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.ReplayCaptureControl(cfg);
            }
            else
            {
                rt = DevSDK.ReplayCaptureControl(cfg);
            }
            return rt;
        }

        /// <summary>
        /// 回放录像控制
        /// </summary>
        /// <param name="chnlID"></param>
        /// <param name="recordControl"></param>
        /// <returns></returns>
        public static ErrorCode ReplayRecord(IPC ipc, RecordControl recordControl)
        {
            IPCDriver.Xml.XmlReplayRecord cfg = new XmlReplayRecord();
            cfg.deviceid = ipc.Entity.Uid;
            // The record settings pass through unchanged, as in RealRecordControl, but are sent
            // through the replay-specific driver call.
            cfg.record = recordControl;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.ReplayRecordControl(cfg);
            }
            else
            {
                rt = DevSDK.ReplayRecordControl(cfg);
            }
            return rt;
        }

        /// <summary>
        /// 控制设备
        /// </summary>
        /// <param name="ipc"></param>
        /// <param name="controlType">设备控制类型</param>
        /// <param name="configType">设备配置类型</param>
        /// <param name="xmlText">设备配置参数内容</param>
        /// <returns>成功：0x00  失败：其他</returns>
        public static ErrorCode ControlDevice(IPC ipc, DeviceControlType controlType, DeviceConfigType configType, string xmlText)
        {
            IPCDriver.Xml.XmlControlDevice cfg = new XmlControlDevice();
            cfg.deviceid = ipc.Entity.Uid;
            // Both enums are cast to their integer values. The caller's XML text becomes the
            // request body without any checking here.
            cfg.subtype = (int)configType;
            cfg.type = (int)controlType;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.ControlDevice(cfg, xmlText);
            }
            else
            {
                rt = DevSDK.ControlDevice(cfg, xmlText);
            }
            return rt;
        }

        /// <summary>
        /// 设备重启
        /// </summary>
        /// <param name="ipc"></param>
        /// <returns>成功：0x00  失败：其他</returns>
        public static ErrorCode IPCReboot(IPC ipc)
        {
            // A literal 0 converts implicitly to DeviceConfigType, so reboot sends config type 0
            // with an empty body.
            return ControlDevice(ipc, DeviceControlType.E_DeviceControl_Code_Reboot, 0, "");
        }

        /// <summary>
        /// 读取IPC上录像文件信息。
        /// </summary>
        /// <param name="chnlID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static ErrorCode SearchRecordFile(IPC ipc, DateTime begin, DateTime end)
        {
            IPCDriver.Xml.XmlSearchRecordFile cfg = new XmlSearchRecordFile();
            cfg.channel = 0;
            cfg.deviceid = ipc.Entity.Uid;
            // Both bounds are formatted as 24-hour text. Channel 0 and type 0 are fixed, and the
            // returned code only reports how the search request went.
            cfg.start = begin.ToString("yyyy-MM-dd HH:mm:ss");
            cfg.stop = end.ToString("yyyy-MM-dd HH:mm:ss");
            cfg.type = 0;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.SearchRecordFile(cfg);
            }
            else
            {
                rt = DevSDK.SearchRecordFile(cfg);
            }
            return rt;
        }

        /// <summary>
        /// 当前局域网内设备搜索
        /// </summary>
        /// <returns></returns>
        public static ErrorCode SearchDevice()
        {
            // Sent only to DevSDK, with default settings and no callback of its own. The only
            // search handler here is the one Init gave InitDeviceSearchSDK.
            IPCDriver.Xml.XmlSearchDevice para = new XmlSearchDevice();

            ErrorCode rt = DevSDK.SearchDevice(para);
            return rt;
        }

        /// <summary>
        /// data1 fills both Preset and SpeedX, and data2 fills SpeedY. For example, PTZOperate(ipc,
        /// action, 3, 5) sends Preset 3, SpeedX 3 and SpeedY 5 as the serialized body of a PTZ
        /// control request with no subtype.
        /// </summary>
        public static ErrorCode PTZOperate(IPC ipc, PTZActionType action, int data1, int data2)
        {
            IPCDriver.Xml.XmlControlDevice cfg = new XmlControlDevice();
            cfg.deviceid = ipc.Entity.Uid;
            cfg.type = (int)IPCDriver.DeviceControlType.E_DeviceControl_Code_PTZ;

            IPCDriver.Xml.XmlPTZ xmlText = new XmlPTZ();
            xmlText.ActionType = (int)action;
            xmlText.Preset = data1;
            xmlText.SpeedX = data1;
            xmlText.SpeedY = data2;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.ControlDevice(cfg, xmlText.GetXmlText());
            }
            else
            {
                rt = DevSDK.ControlDevice(cfg, xmlText.GetXmlText());
            }
            return rt;
        }

        /// <summary>
        /// 输出控制开启和关闭
        /// </summary>
        /// <param name="ipc"></param>
        /// <param name="isOpen"></param>
        /// <returns></returns>
        public static ErrorCode OutputControl(IPC ipc, bool isOpen)
        {
            IPCDriver.Xml.XmlOutput xmlText = new XmlOutput();
            // Open sends Status 1 and close sends 0. The value travels as the XML body of an
            // output control request.
            xmlText.Status = isOpen ? 1 : 0;

            IPCDriver.Xml.XmlControlDevice cfg = new XmlControlDevice();
            cfg.deviceid = ipc.Entity.Uid;
            cfg.type = (int)IPCDriver.DeviceControlType.E_DeviceControl_Code_Output;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.ControlDevice(cfg, xmlText.GetXmlText());
            }
            else
            {
                rt = DevSDK.ControlDevice(cfg, xmlText.GetXmlText());
            }
            return rt;
        }

        /// <summary>
        /// OSD控制
        /// </summary>
        /// <param name="ipc"></param>
        /// <param name="osd"></param>
        /// <returns></returns>
        public static ErrorCode OSDControl(IPC ipc, XmlVideoOSD osd)
        {
            IPCDriver.Xml.XmlVideoOSDControl cfg = new XmlVideoOSDControl();
            cfg.channel = 0;
            // This method and both download methods put ipc.GUID in deviceid, where the other
            // requests use ipc.Entity.Uid. The stream is fixed at 1.
            cfg.deviceid = ipc.GUID;
            cfg.osd = osd;
            cfg.stream = 1;  //0:主码流  1:辅码1  2:辅码2

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.RealOSDControl(cfg);
            }
            else
            {
                rt = DevSDK.RealOSDControl(cfg);
            }
            return rt;
        }

        /// <summary>
        /// 录像下载
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="filename"></param>
        /// <param name="locfileFullName"></param>
        /// <param name="filesize"></param>
        /// <returns></returns>
        public static ErrorCode RecordDownload(IPC ipc, string filename, string locfileFullName, int filesize)
        {
            IPCDriver.Xml.XmlDownloadRecord cfg = new XmlDownloadRecord();
            cfg.deviceid = ipc.GUID;
            cfg.filename = filename;
            cfg.size = filesize;
            // The local target is split into folder and bare name. For example, "D:\rec\cam1.mp4"
            // gives path "D:\rec" and filename "cam1", and the extension is not sent.
            cfg.Config.path = Path.GetDirectoryName(locfileFullName);
            cfg.Config.filename = Path.GetFileNameWithoutExtension(locfileFullName);

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                // Progress for the download arrives through _downloadCallbackHandler and surfaces
                // as DownloadCallbackEvent.
                rt = DevBrivilio.DownloadFile(cfg, _downloadCallbackHandler);
            }
            else
            {
                rt = DevSDK.DownloadFile(cfg, _downloadCallbackHandler);
            }
            return rt;
        }

        /// <summary>
        /// 录像下载控制
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="start"></param>
        /// <returns></returns>
        public static ErrorCode RecordDownloadControl(IPC ipc, bool start)
        {
            IPCDriver.Xml.XmlDownloadControl cfg = new XmlDownloadControl();
            cfg.deviceid = ipc.GUID;
            cfg.Control.enable = 1;
            // start sends value 0 and false sends 1. This runs opposite to the sound methods,
            // where true sends 1.
            cfg.Control.value = start ? 0 : 1;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.DownloadRecordControl(cfg);
            }
            else
            {
                rt = DevSDK.DownloadRecordControl(cfg);
            }
            return rt;
        }
        /// <summary>
        /// 远程抓图。等待设备返回图片数据，可由RemoteSnapCallbackEvent事件回调获取抓图图片数据
        /// </summary>
        /// <param name="deviceID"></param>
        /// <returns></returns>
        public static ErrorCode RemoteSnap(IPC ipc)
        {
            IPCDriver.Xml.XmlRemoteSnap xmlRemoteSnap = new XmlRemoteSnap();
            xmlRemoteSnap.deviceid = ipc.Entity.Uid;
            xmlRemoteSnap.channel = 0;
            // Channel 0, with a wait value of 10 passed as given. The returned code covers only
            // the request, and image data arrives later through RemoteSnapCallbackEvent.
            xmlRemoteSnap.wait = 10;

            ErrorCode rt = ErrorCode.Unknown;
            if (Utils.GetDeviceType(ipc.GUID) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.RemoteSnap(xmlRemoteSnap, _remoteSnapCallbackHandler);
            }
            else
            {
                rt = DevSDK.RemoteSnap(xmlRemoteSnap, _remoteSnapCallbackHandler);
            }
            return rt;
        }

        /// <summary>
        /// 设置视频局部遮盖
        /// </summary>
        /// <param name="xmlZoom"></param>
        /// <returns></returns>
        public static ErrorCode DisplayZoom(DisplayZoom xmlZoom)
        {
            ErrorCode rt = ErrorCode.Unknown;
            // Unlike the other routed methods, the driver is chosen from xmlZoom.deviceid rather
            // than an IPC's GUID. That value must therefore be something GetDeviceType can
            // classify.
            if (Utils.GetDeviceType(xmlZoom.deviceid) == IPCProvider.Brivilio)
            {
                rt = DevBrivilio.DisplayZoom(xmlZoom);
            }
            else
            {
                rt = DevSDK.DisplayZoom(xmlZoom);
            }
            return rt;
        }

        /// <summary>
        /// 获取本机地址
        /// </summary>
        /// <returns></returns>
        static IPAddress[] GetLocalIP()
        {
            // Resolves the machine's own host name, so the list can mix IPv4 and IPv6 addresses.
            // Init does the filtering.
            string hostName = Dns.GetHostName();//本机名   
            IPHostEntry ipEntry = Dns.GetHostEntry(hostName);
            return ipEntry.AddressList;
        }

    }
}
