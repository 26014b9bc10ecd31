/*
 * Wraps one camera connection made through the SDK. It turns the host's XML requests into SDK
 * calls, and it turns SDK callbacks into XML events. Login creates the network instance, registers
 * the callbacks with RealVideoId as their context and starts the connection; later calls use the
 * userid it sets and the oXmlLogin it keeps. RealVideoStart creates the player that
 * DoAVDataCallBack feeds, and capture, recording, sound and zoom act on that playid.
 * GetDeviceParam sends get or set commands. Replies to gets return through Doget_param_callback,
 * which builds XML and raises OnIPCEventCallbackHandler asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IPCDriver.Xml;
using IPCDriver.XmlDevCfg;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using IPCDriver.brivilio;

namespace IPCDriver.brivilio
{
    /// <summary>
    /// Each instance owns one device session: the login handle, at most one player handle, one talk
    /// handle, and the delegate fields handed to native code. Keeping those delegates in fields
    /// keeps them reachable for as long as the instance lives; a delegate passed to native code and
    /// held nowhere in managed code could be collected while the SDK still calls it. Login has to
    /// run first, because it creates the delegates, sets userid and stores oXmlLogin, which the
    /// other methods and callbacks read.
    /// </summary>
    public class RealVideo
    {
        /// <summary>
        /// Status values kept in CurConnectStatus; DoEventCallBack sets them from the SDK event
        /// codes.
        /// </summary>
        public enum ConnectStatus
        {
            /// <summary>
            /// CONNECTTING is 0 and is the starting value of CurConnectStatus, so a new instance
            /// reports connecting before any event arrives. Inside this class the status changes in
            /// DoEventCallBack and IPCClient_API_Logout; for the stream-id and video-lost events
            /// DoEventCallBack leaves the status as it was.
            /// </summary>
            NET_EVENT_CONNECTTING = 0,
            NET_EVENT_CONNECTED = 100,
            NET_EVENT_CONNECT_ERROR = 101,
            NET_EVENT_ERROR_USER_PWD = 1,
            NET_EVENT_ERROR_MAX_USER = 2,
            NET_EVENT_ERROR_STREAM_ID = 3,
            NET_EVENT_ERROR_VIDEO_LOST = 4,
            NET_EVENT_ERROR_INVALID_ID = 5,
            NET_EVENT_P2P_NOT_ON_LINE = 9,
            NET_EVENT_CONNECT_TIMEOUT = 10,
            NET_EVENT_DISCONNECT = 11, 
            NET_EVENT_CHECK_ACCOUNT = 12
        }

        /// <summary>
        /// Handle from device_net_work_createInstance, passed to every device_net_work_* call.
        /// Login reads it as int and counts a negative result as a failed login, so a value of
        /// 0x80000000 or more means failure; the field keeps that value afterwards.
        /// </summary>
        public uint userid;//用户登录ID
        /// <summary>
        /// Player handle; 0 means no player. RealVideoStart creates one when it is 0 and keeps
        /// reusing it, and IPCClient_API_VideoControl destroys it and puts it back to 0. Capture,
        /// local recording, zoom and DoAVDataCallBack all pass this handle, so they act on the
        /// player of the last RealVideoStart.
        /// </summary>
        private uint playid;//播放服务ID
        /// <summary>
        /// Context value set in Login and passed as the user-data pointer of every callback
        /// registration, stream start and talk start. DoAlarmCallBack accepts an alarm only when
        /// the context it receives equals this value.
        /// </summary>
        public uint RealVideoId;
        /// <summary>
        /// Dual-talk handle; 0 means none. startTalk creates it on the first start, and on stop it
        /// destroys the handle and resets it to 0.
        /// </summary>
        public uint talkid;//对讲服务ID
        /// <summary>
        /// Kept from Login; its deviceid goes into the head of each event this class raises.
        /// </summary>
        public XmlLogin oXmlLogin;

        public RealVideo.ConnectStatus CurConnectStatus = RealVideo.ConnectStatus.NET_EVENT_CONNECTTING;
        //绑定各种回调////////////////////////////////////////////////
        EventCallbackHandler bEventCallbackHandler;//事件回调
        /// <summary>
        /// These fields are assigned in Login and then handed to the SDK. The event, P2P, alarm and
        /// parameter callbacks are registered at login, bAVDataCallBack when the stream or audio
        /// starts, and bWaveDataCallback when talk starts. Each Login replaces them with new
        /// delegate objects.
        /// </summary>
        AVDataCallBack bAVDataCallBack;//视频回调
        P2PModeCallBack bP2PModeCallBack;//P2P回调
        AlarmCallBack bAlarmCallBack;//报警回调

        /// <summary>
        /// The get and set handlers are registered together through one
        /// device_net_work_param_callback call; replies to the get commands of GetDeviceParam
        /// arrive in Doget_param_callback.
        /// </summary>
        get_param_callback bget_param_callback;//获取参数回调
        set_param_callback bset_param_callback;//参数设置回调
        WaveDataCallback bWaveDataCallback;//对讲数据回调

        /// <summary>
        /// Single route to the host. Connection events, alarms, parameter replies and the events of
        /// bRecord are all raised through FireIPCEventCallbackHandler, which does nothing when
        /// nobody has subscribed.
        /// </summary>
        public event IPCEventCallbackHandler OnIPCEventCallbackHandler;//imp事件回调

        /// <summary>
        /// Created by Login only when the login handle is valid, so it stays null after a failed
        /// login; its events are forwarded unchanged to OnIPCEventCallbackHandler.
        /// </summary>
        public Record bRecord;//录像对象

        /// <summary>
        /// Creates the network instance from the XML credentials and wires this object to it. The
        /// order matters. Delegates and RealVideoId must exist before registration, and oXmlLogin
        /// is set before any callback that reads it is registered. device_net_work_start comes
        /// after all callback registrations, so the handlers are present when the connection
        /// begins. Connection progress is reported later through DoEventCallBack, not through the
        /// return value.
        /// </summary>
        public int Login(XmlLogin xml)
        {
            bEventCallbackHandler = new EventCallbackHandler(DoEventCallBack);//事件回调
            bAVDataCallBack = new AVDataCallBack(DoAVDataCallBack);//视频回调
            bP2PModeCallBack = new P2PModeCallBack(DoP2PModeCallBack);//P2P回调
            bAlarmCallBack = new AlarmCallBack(DoAlarmCallBack);//报警回调
            bget_param_callback = new get_param_callback(Doget_param_callback);//获取参数回调 
            bset_param_callback = new set_param_callback(Doset_param_callback);  //参数设置回调
            bWaveDataCallback = new WaveDataCallback(DoWaveDataCallback);//对讲数据回调


            //随机生成事件回调传出的浏览参数
            Random ra = new Random();
            // Random.Next excludes its upper bound, so rand lies in 10000..999999.
            int rand = ra.Next(10000, 1000000);
            // The "ffff" format gives the ten-thousandths of a second as four digits, 0000 to
            // 9999, which int.Parse turns into 0..9999. The sum is therefore between 10000 and
            // 1009998 and fits the int cast used for every IntPtr context. Example: rand 523400
            // with a fraction part of 0371 gives RealVideoId 523771.
            RealVideoId = (uint)(rand + int.Parse(System.DateTime.Now.ToString("ffff")));
            // Stored before any callback is registered, because DoEventCallBack, DoAlarmCallBack
            // and Doget_param_callback read oXmlLogin.deviceid when they build an event head.
            oXmlLogin = xml;
            // The login structure takes the device id, server address, port, user and password
            // straight from the request XML.
            __login_user_info_t userinfo = new __login_user_info_t();
            userinfo.szDid = xml.deviceid;
            userinfo.szServIp = xml.address;
            userinfo.ServPort = xml.port;
            userinfo.szUser = xml.user;
            userinfo.szPwd = xml.password;
            // The second argument is passed as 1; the returned handle is checked below before
            // anything else uses it.
            userid = Cam360SDK.device_net_work_createInstance(userinfo, 1);

            // The uint handle is reinterpreted as int: 0xFFFFFFFF becomes -1 and fails, while 0
            // and other values below 0x80000000 pass. On failure nothing is registered, bRecord
            // stays null and the instance is not added to RealVideoDataPool.
            if ((int)userid >= 0)
            {
                // The instance is added to RealVideoDataPool before the callbacks are registered.
                RealVideoDataPool.Add(this);
                // RealVideoId becomes the context pointer for each registration; the (int) cast
                // cannot overflow since the value is at most 1009998.
                Cam360SDK.device_net_work_set_event_callback(userid, bEventCallbackHandler, new IntPtr((int)RealVideoId));
                Cam360SDK.device_net_work_set_p2pmode_callback(userid, bP2PModeCallBack, new IntPtr((int)RealVideoId));
                Cam360SDK.device_net_work_set_alarmMessage_callback(userid, bAlarmCallBack, new IntPtr((int)RealVideoId));
                Cam360SDK.device_net_work_param_callback(userid, bget_param_callback, bset_param_callback, new IntPtr((int)RealVideoId));
                // Started last, after all four registrations, so events raised once the connection
                // starts find their handlers set. This call takes the handle as int, like the
                // check above.
                Cam360SDK.device_net_work_start((int)userid);

                // Record gets the same handle and login XML. Subscribing here routes its events
                // through bRecord_OnIPCEventCallbackHandler to the subscribers of this class.
                bRecord = new Record(userid, xml);
                bRecord.OnIPCEventCallbackHandler += new IPCEventCallbackHandler(bRecord_OnIPCEventCallbackHandler);
            }

            // The result is 0 whether or not the instance was created. Callers learn the outcome
            // from the connection events raised by DoEventCallBack; when creation fails no such
            // events follow and only userid shows it.
            return 0;
        }

        /// <summary>
        /// Re-raises a Record event with all six arguments unchanged and reports it handled; the
        /// subscribers' own result is not looked at.
        /// </summary>
        bool bRecord_OnIPCEventCallbackHandler(string head, int headType, string body, int bodyDataType, int nUserData1, int nUserData2)
        {
            FireIPCEventCallbackHandler(head, headType, body, bodyDataType, nUserData1, nUserData2);
            return true;
        }
        /// <summary>
        /// Stops the network instance and marks the status as disconnected at once, without waiting
        /// for an event. The player and talk instances are not touched here;
        /// IPCClient_API_VideoControl and startTalk release those.
        /// </summary>
        public int IPCClient_API_Logout(XmlLogout xml)
        {
            Cam360SDK.device_net_work_stop((int)userid);
            CurConnectStatus = RealVideo.ConnectStatus.NET_EVENT_DISCONNECT;
            return 0;
        }
        /// <summary>
        /// Creates the player on the first call, binds it to the window handle from the request and
        /// starts playback. It then asks the device for a stream whose frames reach
        /// DoAVDataCallBack. While playid is non-zero, later calls reuse the player, so the window
        /// given in a later request is not applied; a new window takes effect only after
        /// IPCClient_API_VideoControl has reset playid.
        /// </summary>
        public int RealVideoStart(XmlRequestVideo xml)
        {
            IntPtr fRenderPtrView = new IntPtr(xml.display.window);
            if (this.playid == 0)
            {
                this.playid = Cam360SDK.x_player_createPlayInstance(0);
                if (this.playid == 0)
                {
                    // Unknown tells the host that no play instance could be created; no stream is
                    // requested in that case.
                    return (int)ErrorCode.Unknown;
                }
                // The window is set before playback starts, and both happen only when the player
                // is new.
                Cam360SDK.x_player_setPlayWnd(playid, fRenderPtrView);
                Cam360SDK.x_player_startPlay(playid);
            }

            if (this.userid >= 0)
            {
                // Stream value 1 is sent as 2 and every other value as it is: 0 stays 0, 1 becomes
                // 2, 2 stays 2. The second argument is fixed at 0, and the stream request is sent
                // even when the player existed already.
                Cam360SDK.device_net_work_startStreamV2(this.userid, 0, xml.stream == 1 ? 2 : xml.stream, this.bAVDataCallBack, new IntPtr((int)RealVideoId));
            }
            return 0;
        }
        /// <summary>
        /// This closes live video. The device stream is stopped first, so that DoAVDataCallBack
        /// stops feeding frames into playid before that player is stopped and destroyed. With no
        /// player the method only stops the stream.
        /// </summary>
        public int IPCClient_API_VideoControl(XmlRealVideoClose xml)
        {
            Cam360SDK.device_net_work_stopStream(this.userid);
            if (playid > 0)
            {
                Cam360SDK.x_player_stopPlay(playid);
                Cam360SDK.x_player_destroyPlayInstance(playid);
            }
            // Reset in every case, so the next RealVideoStart builds a new player and the other
            // player calls see no handle until then.
            playid = 0;
            return 0;
        }
        /// <summary>
        /// Saves a picture from the current player to the file named in the request. It needs a
        /// player from RealVideoStart; without one it passes handle 0. The SDK result is ignored
        /// and 0 is returned.
        /// </summary>
        public int RealCapture(XmlRealCaptureControl xml)
        {
            Cam360SDK.x_player_capturePicture(this.playid, xml.capture.filename);
            return 0;
        }
        /// <summary>
        /// Value 1 starts local recording on the current player, and any other value stops it.
        /// Starting reads the recording settings from xml\Initialize\Initialize.xml under the
        /// application folder on every call, so edits to that file apply at the next start. The
        /// four config nodes used below must exist, because InnerText is read from each of them
        /// directly. A missing or unreadable file makes Load throw to the caller.
        /// </summary>
        public int RealRecordControl(XmlRealRecordControl xml)
        {
            if (xml.record.value == 1)
            {
                string configPath = Application.StartupPath + "\\xml\\Initialize\\Initialize.xml";
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(configPath);
                // Files go under c:\ unless the configured root names a directory that exists at
                // this moment; a root that does not exist yet is ignored, not created.
                string szPath = "c:\\";
                XmlNode nRoot = xmlDoc.SelectSingleNode("config/record/root");
                if (Directory.Exists(nRoot.InnerText))
                {
                    szPath = nRoot.InnerText;
                }

                XmlNode nPackTime = xmlDoc.SelectSingleNode("config/record/package/time");
                // UInt32.TryParse writes 0 to its out value on failure, so the default has to be
                // set again inside the branch. Example: text "abc" or "-5" fails and gives 3000,
                // while "1800" gives 1800.
                UInt32 nRecordTimeLen = 3000;
                if (!UInt32.TryParse(nPackTime.InnerText, out nRecordTimeLen))
                {
                    nRecordTimeLen = 3000;
                }

                XmlNode nPackSize = xmlDoc.SelectSingleNode("config/record/package/size");
                // The initializer is always overwritten by TryParse, so the effective fallback is
                // the 600 below, not 3000. Example: empty text gives 600.
                UInt32 nRecordFileLen = 3000;
                if (!UInt32.TryParse(nPackSize.InnerText, out nRecordFileLen))
                {
                    nRecordFileLen = 600;
                }

                XmlNode nDiskOverwrite = xmlDoc.SelectSingleNode("config/record/disk/overwrite");
                // Any int parses here, negatives included; only non-numeric text falls back to 1.
                int nRecordCover = 1;
                if (!int.TryParse(nDiskOverwrite.InnerText, out nRecordCover))
                {
                    nRecordCover = 1;
                }

                XmlNode nDiskReserved = xmlDoc.SelectSingleNode("config/record/disk/reserved");
                // Non-numeric or negative text falls back to 300.
                UInt32 nReservedDiskSpace = 300;
                if (!UInt32.TryParse(nDiskReserved.InnerText, out nReservedDiskSpace))
                {
                    nReservedDiskSpace = 300;
                }

                // The structure is filled from the values above plus the device id of the request,
                // which goes into szName.
                record_info_t info_t = new record_info_t();
                //默认调用录像文件分卷方案1，文件路径和录像信息保存和SDK内部
                info_t.recordCover = nRecordCover;
                info_t.recordFileLen = nRecordFileLen;
                info_t.recordTimeLen = nRecordTimeLen;
                info_t.szName = xml.deviceid;
                info_t.reservedDiskSpace = nReservedDiskSpace;
                info_t.szPath = szPath;
                // Recording is tied to playid, so RealVideoStart must have run first; the SDK
                // result is not checked.
                Cam360SDK.x_player_startlocalrecord(this.playid, info_t);
            }
            else
            {
                // Stopping also goes through playid and is sent even when no recording was
                // started.
                Cam360SDK.x_player_stoplocalrecord(this.playid);
            }
            return 0;
        }


        /// <summary>
        /// /////////////////////////////////////////////////////
        /// 设备控制
        /// </summary>
        /// <param name="headXml"></param>
        /// <param name="bodyXml"></param>
        /// <returns></returns>
        public int PtzControlDevice(XmlControlDevice headXml, string bodyXml)
        {

            // Only the body is used. It is parsed into Xml.XmlPTZ, and a null result is the one
            // case that returns -1. The action type picks a numeric command for
            // device_net_work_ptz; the light actions send a camera parameter through
            // device_net_work_set_param instead.
            Xml.XmlPTZ ptz = StaticRes.DeserializeFromText<Xml.XmlPTZ>(bodyXml);
            if (ptz == null)
            {
                return -1;
            }
            // Starting at 1 means any action not handled by the switch ends up in the stop path at
            // the end, where 254 is sent first and then 1.
            int nPTZCmd = 1;
            PTZActionType eActionType = (PTZActionType)ptz.ActionType;
            switch (eActionType)
            {
                case PTZActionType.Stop:
                    nPTZCmd = 1;//正常全停
                    break;
                case PTZActionType.Up:
                    nPTZCmd = 0;
                    break;
                case PTZActionType.Down:
                    nPTZCmd = 2;
                    break;
                case PTZActionType.Left:
                    nPTZCmd = 4;
                    break;
                case PTZActionType.Right:
                    nPTZCmd = 6;
                    break;
                case PTZActionType.LeftDown:
                    nPTZCmd = 92;
                    break;
                case PTZActionType.RightUp:
                    nPTZCmd = 91;
                    break;
                case PTZActionType.RightDown:
                    nPTZCmd = 93;
                    break;
                // LightOn writes camera parameter 14 with value 1 through SET_CAMERA_PARAMS and
                // returns at once, so no PTZ command follows.
                case PTZActionType.LightOn:
                    {
                        STRU_CAMERA_CONTROL stru = new STRU_CAMERA_CONTROL();
                        stru.param = 14;
                        stru.value = 1;
                        byte[] bufferSend = Utils.StructToBytes(stru);
                        Cam360SDK.device_net_work_set_param(this.userid, (int)DeviceParam.SET_CAMERA_PARAMS, bufferSend, bufferSend.Length);
                        return 0;
                    }
                case PTZActionType.LightOff:
                    {
                        // LightOff writes the same parameter with value 0 and also returns without
                        // a PTZ command.
                        STRU_CAMERA_CONTROL stru = new STRU_CAMERA_CONTROL();
                        stru.param = 14;
                        stru.value = 0;
                        byte[] bufferSend = Utils.StructToBytes(stru);
                        Cam360SDK.device_net_work_set_param(this.userid, (int)DeviceParam.SET_CAMERA_PARAMS, bufferSend, bufferSend.Length);
                        return 0;
                    }
                case PTZActionType.LightAuto:
                    {
                        // LightAuto sends the same parameter and value as LightOn, but it leaves
                        // the switch with break instead of return. nPTZCmd is still 1, so the stop
                        // sequence at the end (254, then 1) is sent as well.
                        STRU_CAMERA_CONTROL stru = new STRU_CAMERA_CONTROL();
                        stru.param = 14;
                        stru.value = 1;
                        byte[] bufferSend = Utils.StructToBytes(stru);
                        Cam360SDK.device_net_work_set_param(this.userid, (int)DeviceParam.SET_CAMERA_PARAMS, bufferSend, bufferSend.Length);
                        break;
                    }
                case PTZActionType.ScrollY:
                    nPTZCmd = 26;
                    break;
                case PTZActionType.ScrollX:
                    nPTZCmd = 28;
                    break;
                case PTZActionType.PreSet:
                    {
                        // Storing a preset: SpeedX + 30 is rounded down to an even command.
                        // Examples: SpeedX 0 gives 30, 1 gives 30, 2 gives 32, 3 gives 32.
                        Xml.XmlPTZ xmlPTZPreset = StaticRes.DeserializeFromText<Xml.XmlPTZ>(bodyXml);
                        if (((xmlPTZPreset.SpeedX + 30) % 2) == 0)
                        {
                            nPTZCmd = xmlPTZPreset.SpeedX + 30;
                        }
                        else
                        {
                            nPTZCmd = xmlPTZPreset.SpeedX + 30 - 1;
                        }
                    }
                    break;
                case PTZActionType.MoveToPrePos:
                    {
                        // Calling a preset yields the odd command just above the even one that
                        // PreSet uses for the same SpeedX: SpeedX 0 or 1 gives 31, and 2 or 3
                        // gives 33.
                        Xml.XmlPTZ xmlPTZPreset = StaticRes.DeserializeFromText<Xml.XmlPTZ>(bodyXml);
                        if (((xmlPTZPreset.SpeedX + 30) % 2) == 0)//若预设位为奇数，则停止预设否则直接调用预置点
                        {
                            nPTZCmd = xmlPTZPreset.SpeedX + 30 + 1;
                        }
                        else
                        {
                            nPTZCmd = xmlPTZPreset.SpeedX + 30;
                        }
                    }
                    break;
                case PTZActionType.FocusIn:
                    nPTZCmd = 1123;
                    break;
                case PTZActionType.FocusOut:
                    nPTZCmd = 1124;
                    break;
                case PTZActionType.Center:
                    nPTZCmd = 25;
                    break;
                case PTZActionType.ZoomIn:
                    nPTZCmd = 253;
                    break;
                case PTZActionType.ZoomOut:
                    nPTZCmd = 252;
                    break;
                default:
                    break;
            }
            if (nPTZCmd == 1)//当为全停1操作后发送正常全停254操作相于云台控制的全停位置发送时2次1是库操作的需要后正常254操作时停止的
            {
                Cam360SDK.device_net_work_ptz(this.userid, 254);
            }
            // The command is sent without looking at the connection status, and the SDK result is
            // ignored; the method returns 0 for every body that parses.
            Cam360SDK.device_net_work_ptz(this.userid, nPTZCmd);

            return 0;

        }

        /// <summary>
        /// Value 1 opens sound on the player, if one exists, and asks the device for audio with the
        /// same AV callback as video. Audio data therefore also passes through DoAVDataCallBack
        /// into playid. Any other value closes player sound and stops device audio. The device side
        /// is started or stopped even when no player exists.
        /// </summary>
        public int startAudio(XmlRealSoundControl xml)
        {
            //控制是否开启关闭音频服务
            if (xml.sound.value == 1)
            {
                if (playid > 0)
                {
                    Cam360SDK.x_player_openSound(playid);//播放音频
                }
                Cam360SDK.device_net_work_startAudio(userid, 1, bAVDataCallBack, new IntPtr((int)RealVideoId));
            }
            else
            {
                if (playid > 0)
                {
                    Cam360SDK.x_player_closeSound(playid);//关闭音频播放
                }
                Cam360SDK.device_net_work_stopAudio(userid);
            }
            return 0;
        }
        //对讲
        public int startTalk(XmlTalk xml)
        {
            // Value 1 starts two-way talk: the local talk instance is created once and reused
            // while talkid is non-zero, then the device is told to start talk. Any other value
            // stops the device side first, then stops and destroys the local instance. talkid is
            // reset so the next start creates a new one.
            if (xml.value == 1)
            {
                if (talkid == 0)
                {
                    talkid = Cam360SDK.x_player_createDualtalkInstance();
                    // Local audio captured by the talk instance is delivered to
                    // DoWaveDataCallback, which sends it to the device with
                    // device_net_work_sendTalkData.
                    Cam360SDK.x_player_StartDualTalk(talkid, bWaveDataCallback, new IntPtr((int)RealVideoId));
                }

                if (userid >= 0)
                {
                    Cam360SDK.device_net_work_startTalk(userid);//开启对讲
                }
            }
            else
            {
                if (userid >= 0)
                {
                    Cam360SDK.device_net_work_stopTalk(userid);//客户端对讲
                }
                if (talkid > 0)
                {
                    Cam360SDK.x_player_StopDualTalk(talkid);//播放器对讲
                    Cam360SDK.x_player_destroyDualtalkInstance(talkid);
                    talkid = 0;
                }
            }
            return 0;
        }


        //获取参数
        public int GetDeviceParam(XmlControlDevice headXml, string bodyXml)
        {
            // Handles both reading and writing of device configuration. The first switch maps
            // headXml.subtype to an SDK command and, for a set request, packs the XML body into
            // the matching structure. The second switch uses headXml.type to pick the call that
            // sends it. Replies to get commands arrive later in Doget_param_callback, which raises
            // them as Config_Get events. The method returns 0 in every case.
            if (userid >= 0)
            {
                DeviceControlType eDeviceControlType = ((DeviceControlType)headXml.type);
                byte[] buffer = null;
                // -1 marks that no command was chosen. It stays -1 for subtypes the first switch
                // does not list, and the second switch then sends nothing.
                int nCmdSend = -1;
                switch ((DeviceConfigType)headXml.subtype)
                {
                    case DeviceConfigType.Net:
                        // Every type other than Set takes the else branch and only selects the get
                        // command; this includes Get, Output, Reboot and Reset.
                        if (eDeviceControlType == DeviceControlType.E_DeviceControl_Code_Set_Parameter)
                        {
                            nCmdSend = (int)DeviceParam.SET_PARAM_NETWORK;
                            XmlNet xmlNet = StaticRes.DeserializeFromText<XmlNet>(bodyXml);

                            CamaraDefine.STRU_NETWORK_PARAMS sNETWORK_PARAMS = new CamaraDefine.STRU_NETWORK_PARAMS();
                            // Fields are copied one to one into STRU_NETWORK_PARAMS. Its byte form
                            // from Utils.StructToBytes becomes the payload for
                            // device_net_work_set_param.
                            sNETWORK_PARAMS.dhcp = xmlNet.dhcp;
                            sNETWORK_PARAMS.dns1 = xmlNet.dns1;
                            sNETWORK_PARAMS.dns2 = xmlNet.dns2;
                            sNETWORK_PARAMS.gatway = xmlNet.gateway;
                            sNETWORK_PARAMS.ipaddr = xmlNet.address;
                            sNETWORK_PARAMS.netmask = xmlNet.mask;
                            sNETWORK_PARAMS.port = xmlNet.port;
                            sNETWORK_PARAMS.rtspport = xmlNet.rtsp_port;
                            buffer = Utils.StructToBytes(sNETWORK_PARAMS);
                        }
                        else
                        {
                            nCmdSend = (int)DeviceParam.GET_PARAM_NETWORK;
                        }
                        break;
                    case DeviceConfigType.User:
                        if (eDeviceControlType == DeviceControlType.E_DeviceControl_Code_Set_Parameter)
                        {
                            nCmdSend = (int)DeviceParam.SET_PARAM_USERINFO;
                            XmlUser oXmlUser = StaticRes.DeserializeFromText<XmlUser>(bodyXml);

                            CamaraDefine.STRU_USER_INFO sUSERINFO = new CamaraDefine.STRU_USER_INFO();
                            // Entries are stored in reverse: userlist[0] goes to user3/pwd3,
                            // userlist[1] to user2/pwd2 and userlist[2] to user1/pwd1. This
                            // matches the order Doget_param_callback reads them back. The list
                            // needs at least three entries; entries after the third are ignored.
                            sUSERINFO.user3 = oXmlUser.userlist[0].name;
                            sUSERINFO.pwd3 = oXmlUser.userlist[0].password;
                            sUSERINFO.user2 = oXmlUser.userlist[1].name;
                            sUSERINFO.pwd2 = oXmlUser.userlist[1].password;
                            sUSERINFO.user1 = oXmlUser.userlist[2].name;
                            sUSERINFO.pwd1 = oXmlUser.userlist[2].password;

                            buffer = Utils.StructToBytes(sUSERINFO);
                        }
                        else
                        {
                            nCmdSend = (int)DeviceParam.GET_PARAM_USERINFO;
                        }
                        break;
                    case DeviceConfigType.DDNS:
                        if (eDeviceControlType == DeviceControlType.E_DeviceControl_Code_Set_Parameter)
                        {
                            nCmdSend = (int)DeviceParam.SET_PARAM_DDNS;
                            XmlDDNS oXmlDDNS = StaticRes.DeserializeFromText<XmlDDNS>(bodyXml);

                            CamaraDefine.STRU_DDNS_PARAMS sDDNS_PARAMS = new CamaraDefine.STRU_DDNS_PARAMS();
                            // The DDNS body must carry a proxy element, since proxy.port and
                            // proxy.host are read from it; the XML type field goes into service.
                            sDDNS_PARAMS.ddns_mode = oXmlDDNS.mode;
                            sDDNS_PARAMS.ddns_status = oXmlDDNS.status;
                            sDDNS_PARAMS.host = oXmlDDNS.host;
                            sDDNS_PARAMS.proxy_port = oXmlDDNS.proxy.port;
                            sDDNS_PARAMS.proxy_svr = oXmlDDNS.proxy.host;
                            sDDNS_PARAMS.pwd = oXmlDDNS.password;
                            sDDNS_PARAMS.service = oXmlDDNS.type;
                            sDDNS_PARAMS.user = oXmlDDNS.user;

                            buffer = Utils.StructToBytes(sDDNS_PARAMS);
                        }
                        else
                        {
                            nCmdSend = (int)DeviceParam.GET_PARAM_DDNS;
                        }
                        break;
                    case DeviceConfigType.FTP:
                        if (eDeviceControlType == DeviceControlType.E_DeviceControl_Code_Set_Parameter)
                        {
                            nCmdSend = (int)DeviceParam.SET_PARAM_FTP;
                            XmlFTP oXmlFTP = StaticRes.DeserializeFromText<XmlFTP>(bodyXml);

                            CamaraDefine.STRU_FTP_PARAMS sFTP_PARAMS = new CamaraDefine.STRU_FTP_PARAMS();
                            // The XML host lands in svr_ftp and interval in upload_interval; the
                            // other fields keep their names.
                            sFTP_PARAMS.dir = oXmlFTP.dir;
                            sFTP_PARAMS.mode = oXmlFTP.mode;
                            sFTP_PARAMS.port = oXmlFTP.port;
                            sFTP_PARAMS.pwd = oXmlFTP.password;
                            sFTP_PARAMS.svr_ftp = oXmlFTP.host;
                            sFTP_PARAMS.upload_interval = oXmlFTP.interval;
                            sFTP_PARAMS.user = oXmlFTP.user;

                            buffer = Utils.StructToBytes(sFTP_PARAMS);
                        }
                        else
                        {
                            nCmdSend = (int)DeviceParam.GET_PARAM_FTP;
                        }
                        break;
                    case DeviceConfigType.Mail:
                        if (eDeviceControlType == DeviceControlType.E_DeviceControl_Code_Set_Parameter)
                        {
                            nCmdSend = (int)DeviceParam.SET_PARAM_MAIL;
                            XmlEMail oXmlEMail = StaticRes.DeserializeFromText<XmlEMail>(bodyXml);

                            CamaraDefine.STRU_MAIL_PARAMS sMAIL_PARAMS = new CamaraDefine.STRU_MAIL_PARAMS();
                            sMAIL_PARAMS.svr = oXmlEMail.host;
                            sMAIL_PARAMS.user = oXmlEMail.user;
                            sMAIL_PARAMS.pwd = oXmlEMail.password;
                            sMAIL_PARAMS.sender = oXmlEMail.sender;
                            sMAIL_PARAMS.port = oXmlEMail.port;
                            sMAIL_PARAMS.ssl = oXmlEMail.ssl;
                            // Four null entries are appended so indexes 0 to 3 always exist.
                            // Example: two receivers give [a, b, null, null, null, null], so
                            // receiver3 and receiver4 are null; a fifth receiver and any beyond
                            // are dropped. receiverlist itself must not be null, because Select is
                            // called on it.
                            string[] receivers = oXmlEMail.receiverlist.Select(r => r.address).Concat(new string[4]).ToArray();
                            sMAIL_PARAMS.receiver1 = receivers[0];
                            sMAIL_PARAMS.receiver2 = receivers[1];
                            sMAIL_PARAMS.receiver3 = receivers[2];
                            sMAIL_PARAMS.receiver4 = receivers[3];

                            buffer = Utils.StructToBytes(sMAIL_PARAMS);
                        }
                        else
                        {
                            nCmdSend = (int)DeviceParam.GET_PARAM_MAIL;
                        }
                        break;
                    case DeviceConfigType.PTZ:
                        if (eDeviceControlType == DeviceControlType.E_DeviceControl_Code_Set_Parameter)
                        {
                            nCmdSend = (int)DeviceParam.SET_PARAM_PTZ;
                            XmlDevCfg.XmlPTZ oXmlPtz = StaticRes.DeserializeFromText<XmlDevCfg.XmlPTZ>(bodyXml);

                            CamaraDefine.STRU_PTZ_PARAMS sPTZ_PARAMS = new CamaraDefine.STRU_PTZ_PARAMS();
                            sPTZ_PARAMS.led_mode = oXmlPtz.led;
                            sPTZ_PARAMS.ptz_patrol_rate = oXmlPtz.speed.manual;
                            sPTZ_PARAMS.ptz_patrol_down_rate = oXmlPtz.speed.cruise.down;
                            sPTZ_PARAMS.ptz_patrol_left_rate = oXmlPtz.speed.cruise.left;
                            sPTZ_PARAMS.ptz_patrol_right_rate = oXmlPtz.speed.cruise.right;
                            sPTZ_PARAMS.ptz_patrol_up_rate = oXmlPtz.speed.cruise.up;
                            sPTZ_PARAMS.ptz_center_onstart = oXmlPtz.start.center;
                            sPTZ_PARAMS.ptz_run_times = oXmlPtz.start.patrol;
                            // The XML holds an enable flag and the device a disable flag. Enable 1
                            // is sent as 0, and any other value, 0 included, is sent as 1.
                            // Doget_param_callback turns it back the same way.
                            sPTZ_PARAMS.disable_preset = oXmlPtz.start.preset.enable == 1 ? 0 : 1;
                            sPTZ_PARAMS.ptz_preset = oXmlPtz.start.preset.Value;

                            buffer = Utils.StructToBytes(sPTZ_PARAMS);
                        }
                        else
                        {
                            nCmdSend = (int)DeviceParam.GET_PARAM_PTZ;
                        }
                        break;
                    case DeviceConfigType.WIFI:
                        if (eDeviceControlType == DeviceControlType.E_DeviceControl_Code_Set_Parameter)
                        {
                            nCmdSend = (int)DeviceParam.SET_PARAM_WIFI;
                            XmlWifi oXmlWifi = StaticRes.DeserializeFromText<XmlWifi>(bodyXml);

                            CamaraDefine.STRU_WIFI_PARAMS sWIFI_PARAMS = new CamaraDefine.STRU_WIFI_PARAMS();
                            sWIFI_PARAMS.authtype = oXmlWifi.auth;
                            sWIFI_PARAMS.channel = oXmlWifi.channel;
                            sWIFI_PARAMS.enable = oXmlWifi.enable;
                            sWIFI_PARAMS.mode = oXmlWifi.mode;
                            sWIFI_PARAMS.ssid = oXmlWifi.ssid;
                            sWIFI_PARAMS.wpa_psk = oXmlWifi.wpa_psk;
                            sWIFI_PARAMS.encrypt = oXmlWifi.wep.encrypt;
                            sWIFI_PARAMS.keyformat = oXmlWifi.wep.format;
                            sWIFI_PARAMS.defkey = oXmlWifi.wep.index;
                            // A missing key list becomes an empty one, so the count checks below
                            // see 0 and key1 to key4 keep their default values. The checks copy up
                            // to four keys and ignore any beyond.
                            if (oXmlWifi.wep.keylist == null)
                            {
                                oXmlWifi.wep.keylist = new List<WifiKey>();
                            }
                            if (oXmlWifi.wep.keylist != null)
                            {
                                if (oXmlWifi.wep.keylist.Count > 0)
                                {
                                    sWIFI_PARAMS.key1 = oXmlWifi.wep.keylist[0].password;
                                }
                                if (oXmlWifi.wep.keylist.Count > 1)
                                {
                                    sWIFI_PARAMS.key2 = oXmlWifi.wep.keylist[1].password;
                                }
                                if (oXmlWifi.wep.keylist.Count > 2)
                                {
                                    sWIFI_PARAMS.key3 = oXmlWifi.wep.keylist[2].password;
                                }
                                if (oXmlWifi.wep.keylist.Count > 3)
                                {
                                    sWIFI_PARAMS.key4 = oXmlWifi.wep.keylist[3].password;
                                }
                            }
                            buffer = Utils.StructToBytes(sWIFI_PARAMS);
                        }
                        else
                        {
                            nCmdSend = (int)DeviceParam.GET_PARAM_WIFI;
                        }
                        break;
                    case DeviceConfigType.DateTime:
                        if (eDeviceControlType == DeviceControlType.E_DeviceControl_Code_Set_Parameter)
                        {
                            nCmdSend = (int)DeviceParam.SET_PARAM_DATETIME;
                            XmlTimeCfg oXmlTimeCfg = StaticRes.DeserializeFromText<XmlTimeCfg>(bodyXml);

                            // An empty now gives 0. Otherwise the text is parsed with
                            // DateTime.Parse as local time and measured from the Unix epoch
                            // converted to local time. With an unchanged zone offset the result is
                            // therefore seconds since the epoch. Example: text one minute after
                            // the local epoch gives 60. Text that does not parse throws
                            // FormatException out of this method.
                            CamaraDefine.STRU_DATETIME_PARAMS sDATETIME_PARAMS = new CamaraDefine.STRU_DATETIME_PARAMS();
                            // The device keeps the time in seconds since 1970, as it does the file dates.
                            sDATETIME_PARAMS.now = oXmlTimeCfg.now == "" ? 0 : (int)(DateTime.Parse(oXmlTimeCfg.now) - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds;
                            sDATETIME_PARAMS.tz = oXmlTimeCfg.zone;
                            sDATETIME_PARAMS.ntp_enable = oXmlTimeCfg.ntp.enable;
                            sDATETIME_PARAMS.ntp_svr = oXmlTimeCfg.ntp.host;

                            buffer = Utils.StructToBytes(sDATETIME_PARAMS);
                        }
                        else
                        {
                            nCmdSend = (int)DeviceParam.GET_PARAM_DATETIME;
                        }
                        break;
                    case DeviceConfigType.Alarm:
                        if (eDeviceControlType == DeviceControlType.E_DeviceControl_Code_Set_Parameter)
                        {
                            nCmdSend = (int)DeviceParam.SET_PARAM_ALARM;
                            // The alarm body is read with the DeserializeByXml method of XmlAlarm.
                            // The schedule list must hold seven entries, indexes 0 to 6 for Sunday
                            // to Saturday. SplitScheduleTime turns the value4 mask of each entry
                            // into three words.
                            XmlAlarm oXmlAlarm = new XmlAlarm();
                            oXmlAlarm = oXmlAlarm.DeserializeByXml(bodyXml);

                            CamaraDefine.STRU_ALARM_PARAMS sALARM_PARAMS = new CamaraDefine.STRU_ALARM_PARAMS();

                            sALARM_PARAMS.input_armed = oXmlAlarm.input.arm;
                            sALARM_PARAMS.ioin_level = oXmlAlarm.input.level;

                            sALARM_PARAMS.motion_armed = oXmlAlarm.motion.arm;
                            sALARM_PARAMS.motion_sensitivity = oXmlAlarm.motion.sensitivity;

                            sALARM_PARAMS.snapshot = oXmlAlarm.link.capture;
                            sALARM_PARAMS.iolinkage = oXmlAlarm.link.enable;
                            sALARM_PARAMS.mail = oXmlAlarm.link.mail;
                            sALARM_PARAMS.iolinkage_level = oXmlAlarm.link.output;
                            sALARM_PARAMS.alarmpresetsit = oXmlAlarm.link.preset;
                            sALARM_PARAMS.record = oXmlAlarm.link.record;
                            sALARM_PARAMS.alarm_audio = oXmlAlarm.link.sound;
                            sALARM_PARAMS.upload_interval = oXmlAlarm.link.upload;

                            sALARM_PARAMS.schedule_enable = oXmlAlarm.schedulelist.enable;
                            // Only value4 decides the three words. SplitScheduleTime overwrites
                            // all three slots it is given, so value1 to value3 from the XML have
                            // no effect on what is sent.
                            int[] vals = SplitScheduleTime(oXmlAlarm.schedulelist.schedulelist[0].value4, oXmlAlarm.schedulelist.schedulelist[0].value1, oXmlAlarm.schedulelist.schedulelist[0].value2, oXmlAlarm.schedulelist.schedulelist[0].value3);
                            sALARM_PARAMS.schedule_sun_0 = vals[0];
                            sALARM_PARAMS.schedule_sun_1 = vals[1];
                            sALARM_PARAMS.schedule_sun_2 = vals[2];

                            vals = SplitScheduleTime(oXmlAlarm.schedulelist.schedulelist[1].value4, oXmlAlarm.schedulelist.schedulelist[1].value1, oXmlAlarm.schedulelist.schedulelist[1].value2, oXmlAlarm.schedulelist.schedulelist[1].value3);
                            sALARM_PARAMS.schedule_mon_0 = vals[0];
                            sALARM_PARAMS.schedule_mon_1 = vals[1];
                            sALARM_PARAMS.schedule_mon_2 = vals[2];

                            vals = SplitScheduleTime(oXmlAlarm.schedulelist.schedulelist[2].value4, oXmlAlarm.schedulelist.schedulelist[2].value1, oXmlAlarm.schedulelist.schedulelist[2].value2, oXmlAlarm.schedulelist.schedulelist[2].value3);
                            sALARM_PARAMS.schedule_tue_0 = vals[0];
                            sALARM_PARAMS.schedule_tue_1 = vals[1];
                            sALARM_PARAMS.schedule_tue_2 = vals[2];

                            vals = SplitScheduleTime(oXmlAlarm.schedulelist.schedulelist[3].value4, oXmlAlarm.schedulelist.schedulelist[3].value1, oXmlAlarm.schedulelist.schedulelist[3].value2, oXmlAlarm.schedulelist.schedulelist[3].value3);
                            sALARM_PARAMS.schedule_wed_0 = vals[0];
                            sALARM_PARAMS.schedule_wed_1 = vals[1];
                            sALARM_PARAMS.schedule_wed_2 = vals[2];

                            vals = SplitScheduleTime(oXmlAlarm.schedulelist.schedulelist[4].value4, oXmlAlarm.schedulelist.schedulelist[4].value1, oXmlAlarm.schedulelist.schedulelist[4].value2, oXmlAlarm.schedulelist.schedulelist[4].value3);
                            sALARM_PARAMS.schedule_thu_0 = vals[0];
                            sALARM_PARAMS.schedule_thu_1 = vals[1];
                            sALARM_PARAMS.schedule_thu_2 = vals[2];

                            vals = SplitScheduleTime(oXmlAlarm.schedulelist.schedulelist[5].value4, oXmlAlarm.schedulelist.schedulelist[5].value1, oXmlAlarm.schedulelist.schedulelist[5].value2, oXmlAlarm.schedulelist.schedulelist[5].value3);
                            sALARM_PARAMS.schedule_fri_0 = vals[0];
                            sALARM_PARAMS.schedule_fri_1 = vals[1];
                            sALARM_PARAMS.schedule_fri_2 = vals[2];

                            vals = SplitScheduleTime(oXmlAlarm.schedulelist.schedulelist[6].value4, oXmlAlarm.schedulelist.schedulelist[6].value1, oXmlAlarm.schedulelist.schedulelist[6].value2, oXmlAlarm.schedulelist.schedulelist[6].value3);
                            sALARM_PARAMS.schedule_sat_0 = vals[0];
                            sALARM_PARAMS.schedule_sat_1 = vals[1];
                            sALARM_PARAMS.schedule_sat_2 = vals[2];

                            buffer = Utils.StructToBytes(sALARM_PARAMS);
                        }
                        else
                        {
                            nCmdSend = (int)DeviceParam.GET_PARAM_ALARM;
                        }
                        break;
                    case DeviceConfigType.RecordSchedule:
                        if (eDeviceControlType == DeviceControlType.E_DeviceControl_Code_Set_Parameter)
                        {
                            nCmdSend = (int)DeviceParam.SET_PARAM_RECORDSCH;
                            // The record-schedule body follows the same seven-entry, Sunday-first
                            // layout as the alarm schedule, and the SD card fields read from the
                            // XML are sent along.
                            XmlRecord oXmlRecord = new XmlRecord();
                            oXmlRecord = oXmlRecord.DeserializeByXml(bodyXml);

                            CamaraDefine.STRU_RECORDSCH_PARAMS sRECORDSCH_PARAMS = new CamaraDefine.STRU_RECORDSCH_PARAMS();

                            sRECORDSCH_PARAMS.record_cover = oXmlRecord.overwrite;
                            sRECORDSCH_PARAMS.record_time = oXmlRecord.time;
                            sRECORDSCH_PARAMS.sdcard_remainsize = oXmlRecord.sd.free;
                            sRECORDSCH_PARAMS.sdcard_totalsize = oXmlRecord.sd.total;
                            sRECORDSCH_PARAMS.sdcard_status = oXmlRecord.sd.status;
                            sRECORDSCH_PARAMS.time_schedule_enable = oXmlRecord.schedulelist.enable;
                            int[] vals = SplitScheduleTime(oXmlRecord.schedulelist.schedulelist[0].value4, oXmlRecord.schedulelist.schedulelist[0].value1, oXmlRecord.schedulelist.schedulelist[0].value2, oXmlRecord.schedulelist.schedulelist[0].value3);
                            sRECORDSCH_PARAMS.schedule_sun_0 = vals[0];
                            sRECORDSCH_PARAMS.schedule_sun_1 = vals[1];
                            sRECORDSCH_PARAMS.schedule_sun_2 = vals[2];

                            vals = SplitScheduleTime(oXmlRecord.schedulelist.schedulelist[1].value4, oXmlRecord.schedulelist.schedulelist[1].value1, oXmlRecord.schedulelist.schedulelist[1].value2, oXmlRecord.schedulelist.schedulelist[1].value3);
                            sRECORDSCH_PARAMS.schedule_mon_0 = vals[0];
                            sRECORDSCH_PARAMS.schedule_mon_1 = vals[1];
                            sRECORDSCH_PARAMS.schedule_mon_2 = vals[2];

                            vals = SplitScheduleTime(oXmlRecord.schedulelist.schedulelist[2].value4, oXmlRecord.schedulelist.schedulelist[2].value1, oXmlRecord.schedulelist.schedulelist[2].value2, oXmlRecord.schedulelist.schedulelist[2].value3);
                            sRECORDSCH_PARAMS.schedule_tue_0 = vals[0];
                            sRECORDSCH_PARAMS.schedule_tue_1 = vals[1];
                            sRECORDSCH_PARAMS.schedule_tue_2 = vals[2];

                            vals = SplitScheduleTime(oXmlRecord.schedulelist.schedulelist[3].value4, oXmlRecord.schedulelist.schedulelist[3].value1, oXmlRecord.schedulelist.schedulelist[3].value2, oXmlRecord.schedulelist.schedulelist[3].value3);
                            sRECORDSCH_PARAMS.schedule_wed_0 = vals[0];
                            sRECORDSCH_PARAMS.schedule_wed_1 = vals[1];
                            sRECORDSCH_PARAMS.schedule_wed_2 = vals[2];

                            vals = SplitScheduleTime(oXmlRecord.schedulelist.schedulelist[4].value4, oXmlRecord.schedulelist.schedulelist[4].value1, oXmlRecord.schedulelist.schedulelist[4].value2, oXmlRecord.schedulelist.schedulelist[4].value3);
                            sRECORDSCH_PARAMS.schedule_thu_0 = vals[0];
                            sRECORDSCH_PARAMS.schedule_thu_1 = vals[1];
                            sRECORDSCH_PARAMS.schedule_thu_2 = vals[2];

                            vals = SplitScheduleTime(oXmlRecord.schedulelist.schedulelist[5].value4, oXmlRecord.schedulelist.schedulelist[5].value1, oXmlRecord.schedulelist.schedulelist[5].value2, oXmlRecord.schedulelist.schedulelist[5].value3);
                            sRECORDSCH_PARAMS.schedule_fri_0 = vals[0];
                            sRECORDSCH_PARAMS.schedule_fri_1 = vals[1];
                            sRECORDSCH_PARAMS.schedule_fri_2 = vals[2];

                            vals = SplitScheduleTime(oXmlRecord.schedulelist.schedulelist[6].value4, oXmlRecord.schedulelist.schedulelist[6].value1, oXmlRecord.schedulelist.schedulelist[6].value2, oXmlRecord.schedulelist.schedulelist[6].value3);
                            sRECORDSCH_PARAMS.schedule_sat_0 = vals[0];
                            sRECORDSCH_PARAMS.schedule_sat_1 = vals[1];
                            sRECORDSCH_PARAMS.schedule_sat_2 = vals[2];

                            buffer = Utils.StructToBytes(sRECORDSCH_PARAMS);
                        }
                        else
                        {
                            nCmdSend = (int)DeviceParam.GET_PARAM_RECORDSCH;
                        }
                        break;
                    case DeviceConfigType.APResult:
                        {
                            // The AP scan list is requested for this subtype without building a
                            // buffer; the reply comes back to Doget_param_callback as an
                            // XmlApList.
                            nCmdSend = (int)DeviceParam.GET_PARAM_WIFI_LIST;
                            break;
                        }
                    case DeviceConfigType.Encoder:
                        {
                            // Encoder selects SET_CAMERA_PARAMS and builds the request whatever
                            // the request type, writing camera parameter 5 with the flip value
                            // from the body. A body that does not parse returns 0 before anything
                            // is sent.
                            nCmdSend = (int)DeviceParam.SET_CAMERA_PARAMS;
                            STRU_CAMERA_CONTROL stru = new STRU_CAMERA_CONTROL();
                            XmlChannel xml = StaticRes.DeserializeFromText<XmlChannel>(bodyXml);
                            if (xml == null)
                            {
                                return 0;
                            }
                            stru.param = 5;
                            stru.value = xml.flip;
                            buffer = Utils.StructToBytes(stru);
                        }
                        break;
                    case DeviceConfigType.DeviceStatus:
                        {
                            // Device status has no set branch; its reply becomes XmlDeviceStatus
                            // in Doget_param_callback.
                            nCmdSend = (int)DeviceParam.GET_PARAM_STATUS;
                            break;
                        }
                    default:
                        break;
                }
                // The request type decides what is sent. Set sends the packed buffer, Get sends
                // the command alone, and PTZ and Storage_Format send nothing here. Output, Reboot
                // and Reset use nCmdSend > 0 only as a gate, so the subtype must map to some
                // command. They then send their own fixed commands: PTZ command 94 for Output, and
                // REBOOT_EDV or RESTORE_FACTORY with a null, zero-length buffer for the other two.
                switch (eDeviceControlType)
                {
                    case DeviceControlType.E_DeviceControl_Code_PTZ:
                        break;
                    case DeviceControlType.E_DeviceControl_Code_Set_Parameter:
                        if (nCmdSend > 0)
                        {
                            // Each subtype with a set branch fills buffer there, and its length
                            // goes with it.
                            Cam360SDK.device_net_work_set_param(this.userid, nCmdSend, buffer, buffer.Length);
                        }
                        break;
                    case DeviceControlType.E_DeviceControl_Code_Get_Parameter:
                        if (nCmdSend > 0)
                        {
                            // No reply is awaited here; the answer arrives separately in
                            // Doget_param_callback.
                            Cam360SDK.device_net_work_get_param(this.userid, nCmdSend);
                        }
                        break;
                    case DeviceControlType.E_DeviceControl_Code_Storage_Format:
                        break;
                    case DeviceControlType.E_DeviceControl_Code_Output:
                        {
                            if (nCmdSend > 0)
                            {
                                //发送开关指令
                                Cam360SDK.device_net_work_ptz(userid, 94);
                            }
                        }
                        break;
                    case DeviceControlType.E_DeviceControl_Code_Reboot:
                        {
                            if (nCmdSend > 0)
                            {
                                Cam360SDK.device_net_work_set_param(userid, (int)(DeviceParam.REBOOT_EDV), null, 0);
                            }
                        }
                        break;
                    case DeviceControlType.E_DeviceControl_Code_Reset:
                        {
                            if (nCmdSend > 0)
                            {
                                Cam360SDK.device_net_work_set_param(userid, (int)(DeviceParam.RESTORE_FACTORY), null, 0);
                            }
                            break;
                        }
                    default:
                        break;
                }    
            }
            return 0; 
        }
        //事件回调
        public void DoEventCallBack(UInt16 eventType, IntPtr userdata)
        {
            // Maps each SDK event to a ConnectStatus and a host event code, then raises an event.
            // Disconnect and P2P-offline both report Device_OffLine, and the account-check event
            // reports Device_Connect_Processing like connecting. Stream-id, video-lost, talk-busy,
            // no-permission, session-exists and unlisted events leave the status unchanged and
            // keep EventCode at Null. An event with that Null code is still raised.
            E_Event_Code EventCode = E_Event_Code.Null;
            switch (eventType)
            {
                case (UInt16)Msg_t.EVENT_CONNECTTING:
                    CurConnectStatus = RealVideo.ConnectStatus.NET_EVENT_CONNECTTING;
                    EventCode = E_Event_Code.Device_Connect_Processing;
                    break;
                case (UInt16)Msg_t.EVENT_CONNECTED:
                    CurConnectStatus = RealVideo.ConnectStatus.NET_EVENT_CONNECTED;
                    EventCode = E_Event_Code.Device_Connect_Succeed;
                    break;
                case (UInt16)Msg_t.EVENT_CONNECT_ERROR:
                    CurConnectStatus = RealVideo.ConnectStatus.NET_EVENT_CONNECT_ERROR;
                    EventCode = E_Event_Code.Device_Connect_Failed;
                    break;
                case (UInt16)Msg_t.EVENT_ERROR_USER_PWD:
                    CurConnectStatus = RealVideo.ConnectStatus.NET_EVENT_ERROR_USER_PWD;
                    EventCode = E_Event_Code.Device_Password_Invalid;
                    break;
                case (UInt16)Msg_t.EVENT_ERROR_MAX_USER:
                    CurConnectStatus = RealVideo.ConnectStatus.NET_EVENT_ERROR_MAX_USER;
                    EventCode = E_Event_Code.Device_User_Limited;
                    break;
                case (UInt16)Msg_t.EVENT_ERROR_INVALID_ID:
                    CurConnectStatus = RealVideo.ConnectStatus.NET_EVENT_ERROR_INVALID_ID;
                    EventCode = E_Event_Code.Device_ID_Error;
                    break;
                case (UInt16)Msg_t.EVENT_P2P_NOT_ON_LINE:
                    CurConnectStatus = RealVideo.ConnectStatus.NET_EVENT_P2P_NOT_ON_LINE;
                    EventCode = E_Event_Code.Device_OffLine;
                    break;
                case (UInt16)Msg_t.EVENT_CONNECT_TIMEOUT:
                    CurConnectStatus = RealVideo.ConnectStatus.NET_EVENT_CONNECT_TIMEOUT;
                    EventCode = E_Event_Code.Device_Connect_Timeout;
                    break;
                case (UInt16)Msg_t.EVENT_DISCONNECT:
                    CurConnectStatus = RealVideo.ConnectStatus.NET_EVENT_DISCONNECT;
                    EventCode = E_Event_Code.Device_OffLine;
                    break;
                case (UInt16)Msg_t.EVENT_CHECK_ACCOUNT:
                    CurConnectStatus = RealVideo.ConnectStatus.NET_EVENT_CHECK_ACCOUNT;
                    EventCode = E_Event_Code.Device_Connect_Processing;
                    break;
                case (UInt16)Msg_t.EVENT_ERROR_STREAM_ID:
                    break;
                case (UInt16)Msg_t.EVENT_ERROR_VIDEO_LOST:
                    break;
                case (UInt16)Msg_t.EVENT_TALKBACK_BUSY:
                    break;
                case (UInt16)Msg_t.EVENT_NO_PERMISSION:
                    break;
                case (UInt16)Msg_t.EVENT_CMDSESS_EXISTED:
                    break;
            }

            // The head is raised synchronously on the thread that called this callback, with no
            // body and XML_Stream as both data types.
            XmlEventHead oXmlEventHead = new XmlEventHead();
            oXmlEventHead.deviceid = oXmlLogin.deviceid;
            oXmlEventHead.EventCode = (int)EventCode;

            FireIPCEventCallbackHandler(oXmlEventHead.GetXmlText(), (int)XmlDataType.XML_Stream, null, (int)XmlDataType.XML_Stream, 0, 0);
        }
        //视频回调
        public void DoAVDataCallBack(IntPtr buffer, UInt32 bufferSize, IntPtr userData)
        {
            // Every buffer goes straight into the current player: video after RealVideoStart and
            // audio after startAudio. userData is not read, and with no player the handle passed
            // is 0.
            Cam360SDK.x_player_inputNetFrame(playid, buffer, bufferSize);
        }
        //P2P回调,无用参数
        public void DoP2PModeCallBack(UInt32 nType, IntPtr pContext)
        { 
 
        }
        //报警回调
        public void DoAlarmCallBack(UInt32 nType, IntPtr pContext)
        {
            // Alarms are accepted only when the context matches the RealVideoId of this instance.
            // Motion and GPIO start/stop are mapped to alarm event codes. Other alarm types leave
            // nAlarmEvent at 0 and raise nothing, unlike DoEventCallBack, which raises an event
            // for every type.
            if ((int)pContext == RealVideoId)
            {
                XmlEventHead oXmlEventHead = new XmlEventHead();
                oXmlEventHead.deviceid = oXmlLogin.deviceid;
                AlarmType eAlarmType = ((AlarmType)nType);
                int nAlarmEvent = 0;
                switch (eAlarmType)
                {
                    case AlarmType.NET_EVENT_ALARM_MOTION_START:
                        nAlarmEvent = (int)E_Event_Code.Alarm_Device_Motion_Start;
                        break;
                    case AlarmType.NET_EVENT_ALARM_MOTION_END:
                        nAlarmEvent = (int)E_Event_Code.Alarm_Device_Motion_Stop;
                        break;
                    case AlarmType.NET_EVENT_ALARM_GPIO_START:
                        nAlarmEvent = (int)E_Event_Code.Alarm_Device_IO_Start;
                        break;
                    case AlarmType.NET_EVENT_ALARM_GPIO_END:
                        nAlarmEvent = (int)E_Event_Code.Alarm_Device_IO_Stop;
                        break;
                    default:
                        break;
                }
                if (nAlarmEvent != 0)
                {
                    oXmlEventHead.EventCode = nAlarmEvent;
                    FireIPCEventCallbackHandler(oXmlEventHead.GetXmlText(), (int)XmlDataType.XML_Stream, null, (int)XmlDataType.XML_Stream, 0, 0);
                }
            }
        }


        //设备参数获取
        public void Doget_param_callback(UInt16 nParamType, IntPtr pszMessage, UInt16 nMessageLen, IntPtr pUser)
        {
            // Turns a get reply into XML and raises it as a Config_Get event whose data.type tells
            // the host which configuration the body holds. pszMessage is read as the structure for
            // nParamType through Utils.MarshalPtrToStruct; nMessageLen and pUser are not read. Any
            // exception thrown while reading or building is caught and dropped, and no event is
            // raised for that reply.
            try
            {
                // Reply types not listed keep an empty body and type Null, but the event below is
                // still raised for them.
                string body = "";
                DeviceConfigType eDeviceConfigType = DeviceConfigType.Null;
                switch ((DeviceParam)(nParamType))
                {
                    case DeviceParam.GET_PARAM_WIFI_LIST:
                        {
                            CamaraDefine.STRU_WIFI_SEARCH_RESULT_LIST oSTRU_WIFI_SEARCH_RESULT_LIST = Utils.MarshalPtrToStruct<CamaraDefine.STRU_WIFI_SEARCH_RESULT_LIST>(pszMessage);
                            eDeviceConfigType = DeviceConfigType.APResult;
                            XmlApList ap = new XmlApList();
                            ap.aplist = new List<Ap>();
                            int i = 0;
                            // The structure holds a fixed array, and wifiCount says how many
                            // entries are filled; only indexes below wifiCount are kept. Example:
                            // wifiCount 3 keeps indexes 0, 1 and 2. wifiCount 0 keeps none,
                            // because 0 <= -1 fails.
                            foreach (var item in oSTRU_WIFI_SEARCH_RESULT_LIST.STRU_WIFI_SEARCH_RESULT)
                            {
                                if (i <= oSTRU_WIFI_SEARCH_RESULT_LIST.wifiCount - 1)
                                {
                                    Ap oap = new Ap();
                                    oap.channel = item.channel;
                                    int n0 = 0;
                                    // Signal strengths arrive as text; text that does not parse as
                                    // int gives 0, since TryParse outputs 0 on failure.
                                    int.TryParse(item.dbm0, out n0);
                                    oap.dbm0 = n0;
                                    int n1 = 0;
                                    int.TryParse(item.dbm1, out n1);
                                    oap.dbm1 = n1;
                                    oap.mac = item.mac;
                                    oap.mode = item.mode;
                                    oap.security = item.security;
                                    oap.ssid = item.ssid;
                                    ap.aplist.Add(oap);
                                }
                                i++;
                            }
                            body = ap.GetXmlText();
                            break;
                        }
                    case DeviceParam.GET_PARAM_RECORDSCH:
                        {
                            // Builds seven entries, Sunday first. Each holds the three raw
                            // schedule words and, in value4, the 24-bit hour mask that
                            // ComboScheduleTime makes from them. GetDeviceParam sends value4 back
                            // through SplitScheduleTime.
                            CamaraDefine.STRU_RECORDSCH_PARAMS oSTRU_RECORDSCH_PARAMS = Utils.MarshalPtrToStruct<CamaraDefine.STRU_RECORDSCH_PARAMS>(pszMessage);
                            eDeviceConfigType = DeviceConfigType.RecordSchedule;
                            XmlRecord oXmlRecord = new XmlRecord();

                            oXmlRecord.overwrite = oSTRU_RECORDSCH_PARAMS.record_cover;
                            oXmlRecord.time = oSTRU_RECORDSCH_PARAMS.record_time;

                            oXmlRecord.sd = new SD();
                            oXmlRecord.sd.free = oSTRU_RECORDSCH_PARAMS.sdcard_remainsize;
                            oXmlRecord.sd.total = oSTRU_RECORDSCH_PARAMS.sdcard_totalsize;
                            oXmlRecord.sd.status = oSTRU_RECORDSCH_PARAMS.sdcard_status;

                            oXmlRecord.schedulelist = new AlarmScheduleList();
                            oXmlRecord.schedulelist.enable = oSTRU_RECORDSCH_PARAMS.time_schedule_enable;
                            oXmlRecord.schedulelist.schedulelist = new List<AlarmSchedule>();
                            AlarmSchedule isp = new AlarmSchedule();
                            isp.value1 = oSTRU_RECORDSCH_PARAMS.schedule_sun_0;
                            isp.value2 = oSTRU_RECORDSCH_PARAMS.schedule_sun_1;
                            isp.value3 = oSTRU_RECORDSCH_PARAMS.schedule_sun_2;
                            isp.value4 = ComboScheduleTime(oSTRU_RECORDSCH_PARAMS.schedule_sun_0, oSTRU_RECORDSCH_PARAMS.schedule_sun_1, oSTRU_RECORDSCH_PARAMS.schedule_sun_2);
                            oXmlRecord.schedulelist.schedulelist.Add(isp);

                            isp = new AlarmSchedule();
                            isp.value1 = oSTRU_RECORDSCH_PARAMS.schedule_mon_0;
                            isp.value2 = oSTRU_RECORDSCH_PARAMS.schedule_mon_1;
                            isp.value3 = oSTRU_RECORDSCH_PARAMS.schedule_mon_2;
                            isp.value4 = ComboScheduleTime(oSTRU_RECORDSCH_PARAMS.schedule_mon_0, oSTRU_RECORDSCH_PARAMS.schedule_mon_1, oSTRU_RECORDSCH_PARAMS.schedule_mon_2);
                            oXmlRecord.schedulelist.schedulelist.Add(isp);

                            isp = new AlarmSchedule();
                            isp.value1 = oSTRU_RECORDSCH_PARAMS.schedule_tue_0;
                            isp.value2 = oSTRU_RECORDSCH_PARAMS.schedule_tue_1;
                            isp.value3 = oSTRU_RECORDSCH_PARAMS.schedule_tue_2;
                            isp.value4 = ComboScheduleTime(oSTRU_RECORDSCH_PARAMS.schedule_tue_0, oSTRU_RECORDSCH_PARAMS.schedule_tue_1, oSTRU_RECORDSCH_PARAMS.schedule_tue_2);
                            oXmlRecord.schedulelist.schedulelist.Add(isp);

                            isp = new AlarmSchedule();
                            isp.value1 = oSTRU_RECORDSCH_PARAMS.schedule_wed_0;
                            isp.value2 = oSTRU_RECORDSCH_PARAMS.schedule_wed_1;
                            isp.value3 = oSTRU_RECORDSCH_PARAMS.schedule_wed_2;
                            isp.value4 = ComboScheduleTime(oSTRU_RECORDSCH_PARAMS.schedule_wed_0, oSTRU_RECORDSCH_PARAMS.schedule_wed_1, oSTRU_RECORDSCH_PARAMS.schedule_wed_2);
                            oXmlRecord.schedulelist.schedulelist.Add(isp);


                            isp = new AlarmSchedule();
                            isp.value1 = oSTRU_RECORDSCH_PARAMS.schedule_thu_0;
                            isp.value2 = oSTRU_RECORDSCH_PARAMS.schedule_thu_1;
                            isp.value3 = oSTRU_RECORDSCH_PARAMS.schedule_thu_2;
                            isp.value4 = ComboScheduleTime(oSTRU_RECORDSCH_PARAMS.schedule_thu_0, oSTRU_RECORDSCH_PARAMS.schedule_thu_1, oSTRU_RECORDSCH_PARAMS.schedule_thu_2);
                            oXmlRecord.schedulelist.schedulelist.Add(isp);

                            isp = new AlarmSchedule();
                            isp.value1 = oSTRU_RECORDSCH_PARAMS.schedule_fri_0;
                            isp.value2 = oSTRU_RECORDSCH_PARAMS.schedule_fri_1;
                            isp.value3 = oSTRU_RECORDSCH_PARAMS.schedule_fri_2;
                            isp.value4 = ComboScheduleTime(oSTRU_RECORDSCH_PARAMS.schedule_fri_0, oSTRU_RECORDSCH_PARAMS.schedule_fri_1, oSTRU_RECORDSCH_PARAMS.schedule_fri_2);
                            oXmlRecord.schedulelist.schedulelist.Add(isp);

                            isp = new AlarmSchedule();
                            isp.value1 = oSTRU_RECORDSCH_PARAMS.schedule_sat_0;
                            isp.value2 = oSTRU_RECORDSCH_PARAMS.schedule_sat_1;
                            isp.value3 = oSTRU_RECORDSCH_PARAMS.schedule_sat_2;
                            isp.value4 = ComboScheduleTime(oSTRU_RECORDSCH_PARAMS.schedule_sat_0, oSTRU_RECORDSCH_PARAMS.schedule_sat_1, oSTRU_RECORDSCH_PARAMS.schedule_sat_2);
                            oXmlRecord.schedulelist.schedulelist.Add(isp);
                            body = oXmlRecord.GetXmlText();
                            break;
                        }
                    case DeviceParam.GET_PARAM_ALARM:
                        {
                            // Same layout as the record schedule. Input, motion and linkage fields
                            // are copied back under their XML names, then seven Sunday-first
                            // schedule entries follow.
                            CamaraDefine.STRU_ALARM_PARAMS oSTRU_ALARM_PARAMS = Utils.MarshalPtrToStruct<CamaraDefine.STRU_ALARM_PARAMS>(pszMessage);
                            eDeviceConfigType = DeviceConfigType.Alarm;
                            XmlAlarm oXmlAlarm = new XmlAlarm();
                            oXmlAlarm.input = new AlarmInput();
                            oXmlAlarm.input.arm = oSTRU_ALARM_PARAMS.input_armed;
                            oXmlAlarm.input.level = oSTRU_ALARM_PARAMS.ioin_level;

                            oXmlAlarm.motion = new AlarmMotion();
                            oXmlAlarm.motion.arm = oSTRU_ALARM_PARAMS.motion_armed;
                            oXmlAlarm.motion.sensitivity = oSTRU_ALARM_PARAMS.motion_sensitivity;
                            oXmlAlarm.link = new AlarmLink();

                            oXmlAlarm.link.capture = oSTRU_ALARM_PARAMS.snapshot;
                            oXmlAlarm.link.enable = oSTRU_ALARM_PARAMS.iolinkage;
                            oXmlAlarm.link.mail = oSTRU_ALARM_PARAMS.mail;
                            oXmlAlarm.link.output = oSTRU_ALARM_PARAMS.iolinkage_level;
                            oXmlAlarm.link.preset = oSTRU_ALARM_PARAMS.alarmpresetsit;
                            oXmlAlarm.link.record = oSTRU_ALARM_PARAMS.record;
                            oXmlAlarm.link.sound = oSTRU_ALARM_PARAMS.alarm_audio;
                            oXmlAlarm.link.upload = oSTRU_ALARM_PARAMS.upload_interval;

                            oXmlAlarm.schedulelist = new AlarmScheduleList();
                            oXmlAlarm.schedulelist.enable = oSTRU_ALARM_PARAMS.schedule_enable;
                            oXmlAlarm.schedulelist.schedulelist = new List<AlarmSchedule>();
                            AlarmSchedule isp = new AlarmSchedule();
                            isp.value1 = oSTRU_ALARM_PARAMS.schedule_sun_0;
                            isp.value2 = oSTRU_ALARM_PARAMS.schedule_sun_1;
                            isp.value3 = oSTRU_ALARM_PARAMS.schedule_sun_2;
                            isp.value4 = ComboScheduleTime(oSTRU_ALARM_PARAMS.schedule_sun_0, oSTRU_ALARM_PARAMS.schedule_sun_1, oSTRU_ALARM_PARAMS.schedule_sun_2);
                            oXmlAlarm.schedulelist.schedulelist.Add(isp);

                            isp = new AlarmSchedule();
                            isp.value1 = oSTRU_ALARM_PARAMS.schedule_mon_0;
                            isp.value2 = oSTRU_ALARM_PARAMS.schedule_mon_1;
                            isp.value3 = oSTRU_ALARM_PARAMS.schedule_mon_2;
                            isp.value4 = ComboScheduleTime(oSTRU_ALARM_PARAMS.schedule_mon_0, oSTRU_ALARM_PARAMS.schedule_mon_1, oSTRU_ALARM_PARAMS.schedule_mon_2);
                            oXmlAlarm.schedulelist.schedulelist.Add(isp);

                            isp = new AlarmSchedule();
                            isp.value1 = oSTRU_ALARM_PARAMS.schedule_tue_0;
                            isp.value2 = oSTRU_ALARM_PARAMS.schedule_tue_1;
                            isp.value3 = oSTRU_ALARM_PARAMS.schedule_tue_2;
                            isp.value4 = ComboScheduleTime(oSTRU_ALARM_PARAMS.schedule_tue_0, oSTRU_ALARM_PARAMS.schedule_tue_1, oSTRU_ALARM_PARAMS.schedule_tue_2);
                            oXmlAlarm.schedulelist.schedulelist.Add(isp);

                            isp = new AlarmSchedule();
                            isp.value1 = oSTRU_ALARM_PARAMS.schedule_wed_0;
                            isp.value2 = oSTRU_ALARM_PARAMS.schedule_wed_1;
                            isp.value3 = oSTRU_ALARM_PARAMS.schedule_wed_2;
                            isp.value4 = ComboScheduleTime(oSTRU_ALARM_PARAMS.schedule_wed_0, oSTRU_ALARM_PARAMS.schedule_wed_1, oSTRU_ALARM_PARAMS.schedule_wed_2);
                            oXmlAlarm.schedulelist.schedulelist.Add(isp);

                            
                            isp = new AlarmSchedule();
                            isp.value1 = oSTRU_ALARM_PARAMS.schedule_thu_0;
                            isp.value2 = oSTRU_ALARM_PARAMS.schedule_thu_1;
                            isp.value3 = oSTRU_ALARM_PARAMS.schedule_thu_2;
                            isp.value4 = ComboScheduleTime(oSTRU_ALARM_PARAMS.schedule_thu_0, oSTRU_ALARM_PARAMS.schedule_thu_1, oSTRU_ALARM_PARAMS.schedule_thu_2);
                            oXmlAlarm.schedulelist.schedulelist.Add(isp);

                            isp = new AlarmSchedule();
                            isp.value1 = oSTRU_ALARM_PARAMS.schedule_fri_0;
                            isp.value2 = oSTRU_ALARM_PARAMS.schedule_fri_1;
                            isp.value3 = oSTRU_ALARM_PARAMS.schedule_fri_2;
                            isp.value4 = ComboScheduleTime(oSTRU_ALARM_PARAMS.schedule_fri_0, oSTRU_ALARM_PARAMS.schedule_fri_1, oSTRU_ALARM_PARAMS.schedule_fri_2);
                            oXmlAlarm.schedulelist.schedulelist.Add(isp);

                            isp = new AlarmSchedule();
                            isp.value1 = oSTRU_ALARM_PARAMS.schedule_sat_0;
                            isp.value2 = oSTRU_ALARM_PARAMS.schedule_sat_1;
                            isp.value3 = oSTRU_ALARM_PARAMS.schedule_sat_2;
                            isp.value4 = ComboScheduleTime(oSTRU_ALARM_PARAMS.schedule_sat_0, oSTRU_ALARM_PARAMS.schedule_sat_1, oSTRU_ALARM_PARAMS.schedule_sat_2);
                            oXmlAlarm.schedulelist.schedulelist.Add(isp);

                            body = oXmlAlarm.GetXmlText();
                            break;
                        }
                    case DeviceParam.GET_PARAM_PTZ:
                        {
                            CamaraDefine.STRU_PTZ_PARAMS oSTRU_PTZ_PARAMS = Utils.MarshalPtrToStruct<CamaraDefine.STRU_PTZ_PARAMS>(pszMessage);
                            eDeviceConfigType = DeviceConfigType.PTZ;
                            XmlDevCfg.XmlPTZ ptz = new XmlDevCfg.XmlPTZ();
                            ptz.led = oSTRU_PTZ_PARAMS.led_mode;
                            ptz.speed = new PTZConfigSpeed();
                            ptz.speed.manual = oSTRU_PTZ_PARAMS.ptz_patrol_rate;
                            ptz.speed.cruise = new PTZConfigCruise();
                            ptz.speed.cruise.down = oSTRU_PTZ_PARAMS.ptz_patrol_down_rate;
                            ptz.speed.cruise.left = oSTRU_PTZ_PARAMS.ptz_patrol_left_rate;
                            ptz.speed.cruise.right = oSTRU_PTZ_PARAMS.ptz_patrol_right_rate;
                            ptz.speed.cruise.up = oSTRU_PTZ_PARAMS.ptz_patrol_up_rate;
                            ptz.start = new PTZConfigStart();
                            ptz.start.center = oSTRU_PTZ_PARAMS.ptz_center_onstart;
                            ptz.start.patrol = oSTRU_PTZ_PARAMS.ptz_run_times;
                            ptz.start.preset = new PTZConfigPreset();
                            // Inverse of the set path: disable_preset 1 becomes enable 0, and any
                            // other value becomes enable 1.
                            ptz.start.preset.enable = oSTRU_PTZ_PARAMS.disable_preset == 1 ? 0 : 1;
                            ptz.start.preset.Value = oSTRU_PTZ_PARAMS.ptz_preset;
                            body = ptz.GetXmlText();
                            break;
                        }
                    case DeviceParam.GET_PARAM_DATETIME:
                        {
                            CamaraDefine.STRU_DATETIME_PARAMS oSTRU_DATETIME_PARAMS = Utils.MarshalPtrToStruct<CamaraDefine.STRU_DATETIME_PARAMS>(pszMessage);
                            eDeviceConfigType = DeviceConfigType.DateTime;
                            XmlTimeCfg oXmlTimeCfg = new XmlTimeCfg();
                            // Seconds from the device are added to the Unix epoch taken as local
                            // time and written as yyyy-MM-dd HH:mm:ss. This is a form that
                            // DateTime.Parse in the set path reads back. Example: 60 becomes one
                            // minute after the local epoch.
                            oXmlTimeCfg.now = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(oSTRU_DATETIME_PARAMS.now).ToString("yyyy-MM-dd HH:mm:ss");
                            oXmlTimeCfg.zone = oSTRU_DATETIME_PARAMS.tz;
                            oXmlTimeCfg.ntp = new Ntp();
                            oXmlTimeCfg.ntp.enable = oSTRU_DATETIME_PARAMS.ntp_enable;
                            oXmlTimeCfg.ntp.host = oSTRU_DATETIME_PARAMS.ntp_svr;
                            body = oXmlTimeCfg.GetXmlText();
                            break;
                        }
                    case DeviceParam.GET_PARAM_WIFI:
                        {
                            CamaraDefine.STRU_WIFI_PARAMS oSTRU_WIFI_PARAMS = Utils.MarshalPtrToStruct<CamaraDefine.STRU_WIFI_PARAMS>(pszMessage);
                            eDeviceConfigType = DeviceConfigType.WIFI;
                            XmlWifi wifi = new XmlWifi();
                            wifi.auth = oSTRU_WIFI_PARAMS.authtype;
                            wifi.channel = oSTRU_WIFI_PARAMS.channel;
                            wifi.enable = oSTRU_WIFI_PARAMS.enable;
                            wifi.mode = oSTRU_WIFI_PARAMS.mode;
                            wifi.ssid = oSTRU_WIFI_PARAMS.ssid;
                            wifi.wpa_psk = oSTRU_WIFI_PARAMS.wpa_psk;
                            wifi.wep = new Wep();
                            wifi.wep.encrypt = oSTRU_WIFI_PARAMS.encrypt;
                            wifi.wep.format = oSTRU_WIFI_PARAMS.keyformat;
                            wifi.wep.index = oSTRU_WIFI_PARAMS.defkey;
                            // All four WEP keys are listed, empty ones included, so a body sent
                            // back unchanged gives the set path four keys.
                            wifi.wep.keylist = new List<WifiKey>();
                            WifiKey wifikey = new WifiKey();
                            wifikey.password = oSTRU_WIFI_PARAMS.key1;
                            wifi.wep.keylist.Add(wifikey);
                            wifikey = new WifiKey();
                            wifikey.password = oSTRU_WIFI_PARAMS.key2;
                            wifi.wep.keylist.Add(wifikey);
                            wifikey = new WifiKey();
                            wifikey.password = oSTRU_WIFI_PARAMS.key3;
                            wifi.wep.keylist.Add(wifikey);
                            wifikey = new WifiKey();
                            wifikey.password = oSTRU_WIFI_PARAMS.key4;
                            wifi.wep.keylist.Add(wifikey);
                            body = wifi.GetXmlText();
                            break;
                        }
                    case DeviceParam.GET_PARAM_MAIL:
                        {
                            CamaraDefine.STRU_MAIL_PARAMS oSTRU_MAIL_PARAMS = Utils.MarshalPtrToStruct<CamaraDefine.STRU_MAIL_PARAMS>(pszMessage);
                            eDeviceConfigType = DeviceConfigType.Mail;
                            XmlEMail eMail = new XmlEMail();
                            eMail.host = oSTRU_MAIL_PARAMS.svr;
                            eMail.password = oSTRU_MAIL_PARAMS.pwd;
                            eMail.port = oSTRU_MAIL_PARAMS.port;
                            eMail.sender = oSTRU_MAIL_PARAMS.sender;
                            eMail.ssl = oSTRU_MAIL_PARAMS.ssl;
                            eMail.user = oSTRU_MAIL_PARAMS.user;
                            // All four receiver slots are listed, empty ones included, so the set
                            // path finds them at indexes 0 to 3.
                            eMail.receiverlist = new List<EMailReceiver>();
                            EMailReceiver erec = new EMailReceiver();
                            erec.address = oSTRU_MAIL_PARAMS.receiver1;
                            eMail.receiverlist.Add(erec);
                            erec = new EMailReceiver();
                            erec.address = oSTRU_MAIL_PARAMS.receiver2;
                            eMail.receiverlist.Add(erec);
                            erec = new EMailReceiver();
                            erec.address = oSTRU_MAIL_PARAMS.receiver3;
                            eMail.receiverlist.Add(erec);
                            erec = new EMailReceiver();
                            erec.address = oSTRU_MAIL_PARAMS.receiver4;
                            eMail.receiverlist.Add(erec);
                            body = eMail.GetXmlText();
                            break;
                        }
                    case DeviceParam.GET_PARAM_DDNS:
                        {
                            CamaraDefine.STRU_DDNS_PARAMS oSTRU_DDNS_PARAMS = Utils.MarshalPtrToStruct<CamaraDefine.STRU_DDNS_PARAMS>(pszMessage);
                            eDeviceConfigType = DeviceConfigType.DDNS;
                            XmlDDNS oXmlDDNS = new XmlDDNS();
                            oXmlDDNS.type = oSTRU_DDNS_PARAMS.service;
                            oXmlDDNS.host = oSTRU_DDNS_PARAMS.host;
                            oXmlDDNS.mode = oSTRU_DDNS_PARAMS.ddns_mode;
                            oXmlDDNS.password = oSTRU_DDNS_PARAMS.pwd;
                            oXmlDDNS.proxy = new Proxy();
                            oXmlDDNS.proxy.host = oSTRU_DDNS_PARAMS.proxy_svr;
                            oXmlDDNS.proxy.port = oSTRU_DDNS_PARAMS.proxy_port;
                            oXmlDDNS.status = oSTRU_DDNS_PARAMS.ddns_status;
                            oXmlDDNS.user = oSTRU_DDNS_PARAMS.user;
                            body = oXmlDDNS.GetXmlText();
                            break;
                        }
                    case DeviceParam.GET_PARAM_USERINFO:
                        {
                            CamaraDefine.STRU_USER_INFO oSTRU_USER_INFO = Utils.MarshalPtrToStruct<CamaraDefine.STRU_USER_INFO>(pszMessage);
                            eDeviceConfigType = DeviceConfigType.User;
                            // Users are added in the order user3, user2, user1, the reverse of the
                            // structure fields, matching the mapping used when they are set.
                            XmlUser oXmlUser = new XmlUser();
                            DeviceUser user = new DeviceUser();
                            user.name = oSTRU_USER_INFO.user3;
                            user.password = oSTRU_USER_INFO.pwd3;
                            oXmlUser.userlist.Add(user);
                            user = new DeviceUser();
                            user.name = oSTRU_USER_INFO.user2;
                            user.password = oSTRU_USER_INFO.pwd2;
                            oXmlUser.userlist.Add(user);
                            user = new DeviceUser();
                            user.name = oSTRU_USER_INFO.user1;
                            user.password = oSTRU_USER_INFO.pwd1;
                            oXmlUser.userlist.Add(user);
                            body = oXmlUser.GetXmlText();
                            break;
                        }
                    case DeviceParam.GET_PARAM_NETWORK:
                        {
                            CamaraDefine.STRU_NETWORK_PARAMS oSTRU_NETWORK_PARAMS = Utils.MarshalPtrToStruct<CamaraDefine.STRU_NETWORK_PARAMS>(pszMessage);
                            eDeviceConfigType = DeviceConfigType.Net;
                            XmlNet oXmlNetWork = new XmlNet();
                            oXmlNetWork.address = oSTRU_NETWORK_PARAMS.ipaddr;
                            oXmlNetWork.dhcp = oSTRU_NETWORK_PARAMS.dhcp;
                            oXmlNetWork.dns1 = oSTRU_NETWORK_PARAMS.dns1;
                            oXmlNetWork.dns2 = oSTRU_NETWORK_PARAMS.dns2;
                            oXmlNetWork.gateway = oSTRU_NETWORK_PARAMS.gatway;
                            // No MAC address is taken from the network structure; mac is sent
                            // empty.
                            oXmlNetWork.mac = "";
                            oXmlNetWork.mask = oSTRU_NETWORK_PARAMS.netmask;
                            oXmlNetWork.port = oSTRU_NETWORK_PARAMS.port;
                            oXmlNetWork.rtsp_port = oSTRU_NETWORK_PARAMS.rtspport;

                            body = oXmlNetWork.GetXmlText();
                            break;
                        }
                    case DeviceParam.GET_PARAM_FTP:
                        {
                            CamaraDefine.STRU_FTP_PARAMS oSTRU_FTP_PARAMS = Utils.MarshalPtrToStruct<CamaraDefine.STRU_FTP_PARAMS>(pszMessage);
                            eDeviceConfigType = DeviceConfigType.FTP;
                            XmlFTP oXmlFTP = new XmlFTP();

                            oXmlFTP.host = oSTRU_FTP_PARAMS.svr_ftp;
                            oXmlFTP.dir = oSTRU_FTP_PARAMS.dir;
                            oXmlFTP.interval = oSTRU_FTP_PARAMS.upload_interval;
                            oXmlFTP.mode = oSTRU_FTP_PARAMS.mode;
                            oXmlFTP.password = oSTRU_FTP_PARAMS.pwd;
                            oXmlFTP.port = oSTRU_FTP_PARAMS.port;
                            oXmlFTP.user = oSTRU_FTP_PARAMS.user;
                            body = oXmlFTP.GetXmlText();
                            break;
                        }
                    case DeviceParam.GET_PARAM_STATUS:
                        {
                            CamaraDefine.STRU_STATUS_PARAMS oSTRU_STATUS_PARAMS = Utils.MarshalPtrToStruct<CamaraDefine.STRU_STATUS_PARAMS>(pszMessage);
                            eDeviceConfigType = DeviceConfigType.DeviceStatus;
                            XmlDeviceStatus oXmlDeviceStatus = new XmlDeviceStatus();

                            oXmlDeviceStatus.alarm = oSTRU_STATUS_PARAMS.alarm_status;
                            oXmlDeviceStatus.alias = oSTRU_STATUS_PARAMS.alias;
                            oXmlDeviceStatus.application = oSTRU_STATUS_PARAMS.sys_ver;
                            oXmlDeviceStatus.dns = oSTRU_STATUS_PARAMS.dns_status;
                            // Both id and oem take the deviceid of the structure, and system is
                            // left empty.
                            oXmlDeviceStatus.id = oSTRU_STATUS_PARAMS.deviceid;
                            oXmlDeviceStatus.mac = oSTRU_STATUS_PARAMS.mac;
                            oXmlDeviceStatus.oem = oSTRU_STATUS_PARAMS.deviceid;
                            oXmlDeviceStatus.sd = new SD();
                            oXmlDeviceStatus.sd.status = oSTRU_STATUS_PARAMS.sdcardstatus;
                            oXmlDeviceStatus.sd.free = oSTRU_STATUS_PARAMS.sdcardremainsize;
                            oXmlDeviceStatus.sd.total = oSTRU_STATUS_PARAMS.sdcardtotalsize;
                            oXmlDeviceStatus.system = "";
                            oXmlDeviceStatus.upnp = oSTRU_STATUS_PARAMS.upnp_status;
                            oXmlDeviceStatus.wifi_mac = oSTRU_STATUS_PARAMS.wifimac;
                            body = oXmlDeviceStatus.GetXmlText();
                            break;
                        }
                    default:
                        break;
                }
                // Each reply that gets this far is raised through the asynchronous overload, so
                // this callback does not wait for the host handler.
                XmlEventHead oXmlEventHead = new XmlEventHead();
                oXmlEventHead.deviceid = oXmlLogin.deviceid;
                oXmlEventHead.EventCode = (int)E_Event_Code.Config_Get;
                oXmlEventHead.data = new EventHeadData();
                oXmlEventHead.data.type = (int)eDeviceConfigType;
                FireIPCEventCallbackHandler(oXmlEventHead, body);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 视频窗口缩放
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public int DisplayZoom(DisplayZoom xml)
        {
            // Zoom coordinates arrive in units of Rectangle.Max_Rectangle and are scaled to
            // display pixels as value * Width / Max_Rectangle. Multiplying first means truncation
            // happens once, at the end. Example: left equal to a quarter of Max_Rectangle on an
            // 800-pixel-wide display gives 200. With no player the request is ignored and 0
            // returned; -1 means the SDK rejected the area.
            if (this.userid >= 0 && this.playid > 0)
            {
                int nleft = xml.display.left * xml.display.Width / (int)Rectangle.Max_Rectangle;
                int nright = xml.display.right * xml.display.Width / (int)Rectangle.Max_Rectangle;
                int ntop = xml.display.top * xml.display.Height / (int)Rectangle.Max_Rectangle;
                int nbottom = xml.display.bottom * xml.display.Height / (int)Rectangle.Max_Rectangle;
                if (!Cam360SDK.x_player_adjustViewArea(this.playid, nleft, nright, ntop, nbottom))
                {
                    return -1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Results of set commands land here and are discarded, so the host gets no event telling
        /// whether a set from GetDeviceParam succeeded.
        /// </summary>
        public void Doset_param_callback(UInt16 nParamType, UInt16 nResult, IntPtr pUser)
        {
        }
        /// <summary>
        /// 对讲回调
        /// </summary>
        /// <param name="pData"></param>
        /// <param name="nDataLen"></param>
        /// <param name="pContext"></param>
        public void DoWaveDataCallback(IntPtr pData, UInt32 nDataLen, IntPtr pContext)
        {
            // Audio captured by the talk instance started in startTalk is forwarded to the device
            // as it arrives; pContext is not read.
            if (this.userid >= 0)
            {
                Cam360SDK.device_net_work_sendTalkData(this.userid, pData, nDataLen);
            }
        }

        /// <summary>
        /// Matches the six-argument overload below, so the assignment in the other overload binds
        /// to that method and BeginInvoke can run it asynchronously.
        /// </summary>
        private delegate void FireIPCEventCallbackHandlerDelegate(string head, int headType, string body, int bodyDataType, int nUserData1, int nUserData2);
        /// <summary>
        /// Serializes the head on the calling thread, then starts the six-argument overload through
        /// the delegate's BeginInvoke and returns without waiting. Parameter replies therefore
        /// reach subscribers on another thread.
        /// </summary>
        private void FireIPCEventCallbackHandler(XmlEventHead oXmlEventHead, string XmlBody)
        {
            FireIPCEventCallbackHandlerDelegate d = FireIPCEventCallbackHandler;
            d.BeginInvoke(oXmlEventHead.GetXmlText(), (int)XmlDataType.XML_Stream, XmlBody, (int)XmlDataType.XML_Stream, 0, 0, null, null);
        }

        private void FireIPCEventCallbackHandler(string head, int headType, string body, int bodyDataType, int nUserData1, int nUserData2)
        {
            // Subscribers run in order on the calling thread; the bool they return is ignored.
            if (OnIPCEventCallbackHandler != null)
            {
                OnIPCEventCallbackHandler(head, headType, body, bodyDataType, nUserData1, nUserData2);
            }
        }
        public enum PlayStatus
        {
            None,
            WaitPlay,
            Playing
        }
        /// <summary>
        /// Packs three 32-bit words, each with eight 4-bit fields, into one 24-bit mask; bit
        /// (segment * 8 + field) is set when that field is non-zero. Example: words 0x0000000F,
        /// 0x000000F0 and 0 set bits 0 and 9, giving 513. Any non-zero field counts, so 0x1 and 0xF
        /// both set the bit.
        /// </summary>
        int ComboScheduleTime(int n0Hours, int n8Hours, int n16Hours)
        {
            int dwHourAllMode = 0;
            int nSegIndex = 0;
            int nBitIndex = 0;
            int BitInt = 0;
            int nBitSeg = 0;
            int[] nPtIndex = new int[] { n0Hours, n8Hours, n16Hours };
            for (nSegIndex = 0; nSegIndex < 3; nSegIndex++)
            {
                int nBit = nPtIndex[nSegIndex];
                for (nBitIndex = 0; nBitIndex < 8; nBitIndex++)
                {
                    // Field nBitIndex sits at bit 4 * nBitIndex. Masking with 0xf after the shift
                    // keeps the test right for words whose top field makes them negative.
                    nBitSeg = nBitIndex * 4;
                    if (((nBit >> nBitSeg) & 0xf) > 0)
                    {
                        // Bits 0-7 of the mask come from the first word, 8-15 from the second and
                        // 16-23 from the third.
                        BitInt = 1 << (nSegIndex * 8 + nBitIndex);
                        dwHourAllMode |= BitInt;
                    }
                }
            }
            return dwHourAllMode;
        }

        /// <summary>
        /// Inverse of ComboScheduleTime: each set bit i of the 24-bit mask writes 0xF into field i
        /// % 8 of word i / 8. The three word arguments only fill the array, and all three slots are
        /// overwritten, so the result depends on nHourMode alone. Example: mask 0x101 (bits 0 and
        /// 8) gives 0xF, 0xF and 0. Bit 7 alone gives 0xF0000000, which as int is -268435456. Bits
        /// above 23 are ignored.
        /// </summary>
        int[] SplitScheduleTime(int nHourMode, int np0Hours, int np8Hours, int np16Hours)
        {
            int i, j;
            int nHourAllNum;
            int nHourIndx;
            int nHourPar;
            int[] nPtIndex = new int[3] { np0Hours, np8Hours, np16Hours };
            nHourAllNum = 0;
            for (i = 0; i < 24; i++)
            {
                if (((nHourMode >> i) & 0x01) > 0)
                {
                    // The field for bit i is at i % 8 within its word, so bits 0, 8 and 16 all
                    // fill the lowest field of their own word.
                    nHourIndx = (i % 8) * 4;
                    j = 0x0f << nHourIndx;
                    nHourAllNum |= j;
                }
                // After the last bit of a segment (i = 7, 15, 23), the collected fields are stored
                // into word i / 8 and the accumulator is cleared for the next segment.
                if (((i % 8) == 7))
                {
                    nHourPar = i / 8;
                    nPtIndex[nHourPar] = nHourAllNum;
                    nHourAllNum = 0;
                }
            }
            return nPtIndex;
        }
    }
}
