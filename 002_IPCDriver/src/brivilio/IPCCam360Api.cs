/*
 * Static adapter that mirrors the IPCClient entry points for the Cam360SDK. It dispatches each
 * request to a per-device RealVideo, Record or DownLoad object found in static pools.
 * device_net_work_init reads a server host from an XML configuration file and starts the SDK's
 * network and player libraries; IPCClient_API_Uninitialize shuts both down. Real-time video and
 * device control go through RealVideoDataPool, replay and record search through RecordDataPool,
 * and downloads through DownloadDataPool. Most methods return 0 whatever happens. The replay
 * capture, record and sound methods and DisplayZoom pass on the pooled object's result.
 */
using System.Collections.Generic;
using System.Xml;
using IPCDriver.Xml;
using IPCDriver.XmlDevCfg;

namespace IPCDriver.brivilio
{
    /// <summary>
    /// Static Brivilio facade shaped like the IPCClient API. Methods look up per-device objects in
    /// the pools by deviceid. When nothing is found they do nothing and still return 0.
    /// </summary>
    public class IPCCam360Api
    {
        public static event IPCEventCallbackHandler OnIPCEventCallbackHandler;
        public static DeviceSearchResultEventHandle DeviceSearchResultCall;
       
        #region 初始化

        /// <summary>
        /// Assignment replaces any earlier handler. RealVideo objects created before this call keep
        /// the handler they were given at login, so this must run before logins.
        /// </summary>
        public static int IPCClient_API_SetEventCallback(IPCEventCallbackHandler eventCallback)
        {
            OnIPCEventCallbackHandler = eventCallback;
            return 0;
        }
        public static int device_net_work_init(string fileName, IPCEventCallbackHandler eventCallbac)
        {

            // XmlDocument.Load throws if the file is missing or not well-formed, so a bad path
            // surfaces as an exception rather than a return code.
            System.Xml.XmlDocument xmlDoc = new XmlDocument();
            //加载文档
            xmlDoc.Load(fileName);

            string ip = "";

            // Takes the text of the first host element whose company attribute equals "3". For
            // example, with hosts tagged 1 then 3, the second host's text is used. If no host
            // matches, ip stays empty and the empty string is passed to the network init.
            XmlNodeList node = xmlDoc.SelectNodes("config/serverlist/server/host");
            foreach (XmlNode child in node)
            {
                XmlAttribute att = child.Attributes["company"];
                if(att.Value == "3")
                {
                    ip = child.InnerText;
                    break;
                }
            }

           



            // Network init runs before the player library is initialized. The method returns 0
            // whatever either call does.
            Cam360SDK.device_net_work_init(ip);
            Cam360SDK.x_player_initPlayLib();
            return 0;
        }


        public static int IPCClient_API_Uninitialize()
        {
            Cam360SDK.device_net_work_deInit();
            Cam360SDK.x_player_uninitPlayLib();
            return 0;
        }

        #endregion

        #region 连接断开

        public static int IPCClient_API_Login(XmlLogin xml)
        {

            // An existing session that is connected or still checking its account is reused, and
            // the login returns 0 without reconnecting. Any other status, or no pooled session,
            // leads to a fresh RealVideo.
            RealVideo oRealVideo = RealVideoDataPool.GetRealVideo(xml.deviceid);
            if (oRealVideo != null)
            {
                if (oRealVideo.CurConnectStatus == RealVideo.ConnectStatus.NET_EVENT_CONNECTED ||
                    oRealVideo.CurConnectStatus == RealVideo.ConnectStatus.NET_EVENT_CHECK_ACCOUNT)
                {
                    return 0;
                }
            }
            oRealVideo = new RealVideo();
            // Copies the handler as it stands now. If none has been set yet, += null adds nothing
            // and this session raises no events.
            oRealVideo.OnIPCEventCallbackHandler += OnIPCEventCallbackHandler;
            oRealVideo.Login(xml);
            return 0;
        }

        public static int IPCClient_API_Logout(XmlLogout xml)
        {
            return 0;
        }

        #endregion

        #region 实时画面
                
        //播放实时画面

        public static int IPCClient_API_RequireVideo(XmlRequestVideo xml)
        {
            RealVideo oRealVideo = RealVideoDataPool.GetRealVideo(xml.deviceid);
            if (oRealVideo != null)
            {
                oRealVideo.RealVideoStart(xml);
            }
            return 0;
        }

        //控制实时画面
        public static int IPCClient_API_VideoControl(XmlRealVideoClose xml)
        {
            // The IPCClient_API_VideoControl overloads are chosen at compile time by the XML type.
            // Close goes to RealVideo's VideoControl, sound goes to startAudio, and OSD does
            // nothing.
            RealVideo oRealVideo = RealVideoDataPool.GetRealVideo(xml.deviceid);
            if (oRealVideo != null)
            {
                oRealVideo.IPCClient_API_VideoControl(xml);
            }
            return 0;
        }

        //抓图

        public static int RealCapture(XmlRealCaptureControl xml)
        {
            RealVideo oRealVideo = RealVideoDataPool.GetRealVideo(xml.deviceid);
            if (oRealVideo != null)
            {
                oRealVideo.RealCapture(xml);
            }
            return 0;
        }

        //录像
        public static int RealRecordControl(XmlRealRecordControl xml)
        {
            RealVideo oRealVideo = RealVideoDataPool.GetRealVideo(xml.deviceid);
            if (oRealVideo != null)
            {
                oRealVideo.RealRecordControl(xml);
            }
            return 0;
        }

        //音频

        public static int IPCClient_API_VideoControl(XmlRealSoundControl xml)
        {
            RealVideo oRealVideo = RealVideoDataPool.GetRealVideo(xml.deviceid);
            if (oRealVideo != null)
            {
                // A sound request starts or stops audio on the pooled session.
                oRealVideo.startAudio(xml);
            }
            return 0;
        }

        //对讲
        public static int IPCClient_API_Talk(XmlTalk xml)
        {
            RealVideo oRealVideo = RealVideoDataPool.GetRealVideo(xml.deviceid);
            if (oRealVideo != null)
            {
                // Intercom is delegated to the session's startTalk.
                oRealVideo.startTalk(xml);
            }
            return 0;
        }

        //OSD显示控制
        public static int IPCClient_API_VideoControl(XmlVideoOSDControl xml)
        {
            //直接使用Cam360SDK.x_player_setOSDDisplay如果IPC端没有设置osd会导致程序崩溃
            return 0;
        }

        #endregion

        #region 回放

       
        //我们一直没有用这个接口
        public static int IPCClient_API_RemoteReplay(XmlReplay xml)
        {
            return 0;
        }
        public static int ReplayStop(XmlReplayClose xml)
        {
            // Replay objects come from a separate pool from real-time sessions, also keyed by
            // deviceid.
            Record oRecord = RecordDataPool.GetRecord(xml.deviceid);
            if (oRecord != null)
            {
                oRecord.StopRecordPlay(xml);
            }
            return 0;
        }

        //文件回放
        public static int IPCClient_API_RemoteReplay2(XmlReplay xml, ReplayPositionCallback progressCallback, int userData1, int userData2)
        {
            Record oRecord = RecordDataPool.GetRecord(xml.deviceid);
            if (oRecord != null)
            {
                // The progress callback is handed to Record together with the request. The two
                // user-data arguments are not passed on.
                oRecord.StartRecordPlay(xml, progressCallback);
            }
            return 0;
        }

        //回放抓图
        public static int ReplayCaptureControl(XmlReplayCapture xml)
        {
            // Starts at 0, so a device without a Record reads as success. Otherwise the Record's
            // own code is returned.
            int nRes = 0;
            Record oRecord = RecordDataPool.GetRecord(xml.deviceid);
            if (oRecord != null)
            {
                nRes = oRecord.ReplayCaptureControl(xml);
            }
            return nRes;
        }

        //回放录像
        public static int ReplayRecordControl(XmlReplayRecord xml)
        {
            int nRes = 0;
            Record oRecord = RecordDataPool.GetRecord(xml.deviceid);
            if (oRecord != null)
            {
                nRes = oRecord.ReplayRecordControl(xml);
            }
            return nRes;
        }


        public static int ReplaySoundControl(XmlReplaySoundControl xml)
        {
            int nRes = 0;
            Record oRecord = RecordDataPool.GetRecord(xml.deviceid);
            if (oRecord != null)
            {
                nRes = oRecord.ReplaySoundControl(xml);
            }
            return nRes;
        }

        #endregion

        //设备控制

        public static int IPCClient_API_ControlDevice(XmlControlDevice headXml, string bodyXml)
        {
            // The lookup uses the head's deviceid. bodyXml is passed on as the unparsed string.
            RealVideo oRealVideo = RealVideoDataPool.GetRealVideo(headXml.deviceid);
            if (oRealVideo != null)
            {
                // Format does nothing. Get, Set, Reboot and Reset are all routed to GetDeviceParam,
                // so that method has to tell them apart using headXml.
                switch ((DeviceControlType)headXml.type)
                {
                    case DeviceControlType.E_DeviceControl_Code_Storage_Format:                        
                        break;
                    case DeviceControlType.E_DeviceControl_Code_PTZ:
                        oRealVideo.PtzControlDevice(headXml,bodyXml);
                        break;
                   case DeviceControlType.E_DeviceControl_Code_Get_Parameter:
                       oRealVideo.GetDeviceParam(headXml, bodyXml);
                        break;
                   case DeviceControlType.E_DeviceControl_Code_Set_Parameter:
                       oRealVideo.GetDeviceParam(headXml, bodyXml);
                        break;
                   case DeviceControlType.E_DeviceControl_Code_Reboot:
                       oRealVideo.GetDeviceParam(headXml, bodyXml);
                        break;
                   case DeviceControlType.E_DeviceControl_Code_Reset:
                       oRealVideo.GetDeviceParam(headXml, bodyXml);
                        break;
                    // Type values not listed above are ignored.
                    default:
                        break;
                }
            }


            // No result from the RealVideo calls is returned, so callers see 0 for every control
            // type.
            return 0;
        }

        #region 设备录像文件搜索

        //设备录像文件搜索 (实时搜索时修改)
        public static int IPCClient_API_SearchFile(XmlSearchRecordFile xml)
        {
            // Record search is delegated to the device's pooled Record.
            Record oRecord = RecordDataPool.GetRecord(xml.deviceid);
            if (oRecord != null)
            {
                oRecord.DeviceSearchRecord(xml);
            }
            return 0;
        }

        #endregion


        #region IPC设备搜索
        public static int DeviceSearchF_API_Search(XmlSearchDevice xml)
        {
            return 0;
        }

        #endregion
        #region 图像变焦
        public static int DisplayZoom(DisplayZoom xml)
        {
            RealVideo oRealVideo = RealVideoDataPool.GetRealVideo(xml.deviceid);
            if (oRealVideo != null)
            {
                // One of the few paths that return the session's own result; a missing session
                // gives 0.
                return oRealVideo.DisplayZoom(xml);
            }
            return 0;
        }
        #endregion
        //文件下载
        #region 文件下载

        public static int DownloadFile(XmlDownloadRecord xml, ReplayPositionCallback callback)
        {
            //查询重复下载
            DownLoad od = DownloadDataPool.GetDownLoad(xml.deviceid, xml.filename);
            // A download already pooled for the same deviceid and filename makes the request
            // return 0 without starting a second download.
            if (od != null)
            {
                return 0;
            }
            // A download is started only for a device with a pooled real-time session. The new
            // DownLoad is built from that session's login XML.
            RealVideo oRealVideo = RealVideoDataPool.GetRealVideo(xml.deviceid);
            if (oRealVideo != null)
            {
              DownLoad od1 = new DownLoad(oRealVideo.oXmlLogin);
              // Pooled before StartDownload, so a repeated request for the same file that arrives
              // after this point finds it and returns early.
              DownloadDataPool.Add(od1);
              od1.StartDownload(xml, callback);
            }
            return 0;
        }

        /// <summary>
        /// 下载控制
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static int DownloadRecordControl(XmlDownloadControl xml)
        {
            // The pool is filtered only by deviceid, so every download for the device receives the
            // control XML. With no downloads the loop does nothing and 0 is returned.
            List<DownLoad> ls = DownloadDataPool.GetDownloadList(xml.deviceid);
            foreach (DownLoad o in ls)
            {
                o.StopDownload(xml);
            }
            return 0;
        }
        #endregion

    }
}
