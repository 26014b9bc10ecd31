/*
 * Downloads one recorded file from a camera over the Cam360 SDK and writes its frames to an MP4
 * file through WriteHost. The constructor builds the SDK connection and registers the event and
 * data callbacks at once. StartDownload then sets the file, target path and expected size, resets
 * the state to none, starts the progress timer and registers the object in DownloadDataPool. The
 * connected event runs DoStart off the callback thread, which opens the writer, marks the state
 * Downloading and sends the playback command. Frames are appended only while Downloading, and the
 * timer reports percent, restarts stalled playback and stops on completion or a long stall.
 */
using IPCDriver.MP4Write;
using IPCDriver.Xml;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace IPCDriver.brivilio
{
    public class DownLoad
    {
        private uint playId;

        public uint UserId;

        public XmlLogin oXmlLogin;

        /// <summary>
        /// Random id used by DownloadDataPool to find and remove this download, and passed to the
        /// SDK as callback user data.
        /// </summary>
        public uint DownloadId;
        /// <summary>
        /// Both delegates are kept in fields so they stay reachable while the SDK holds pointers to
        /// them.
        /// </summary>
        private AVDataCallBack bAVDataCallBack;
        private EventCallbackHandler bConnectBack;
        /// <summary>
        /// 状况变化
        /// </summary>
        public event IPCEventCallbackHandler OnIPCEventCallbackHandler;
        public ReplayPositionCallback progressCallback;
        private uint FileTotalSize;
        /// <summary>
        /// Running count of payload bytes received; it is also the resume position sent by
        /// StartDeviceDownload.
        /// </summary>
        private uint PlaySize = 0;
        private int ResultPlayPos = 0;
        private WriteHost bWriteHost = null;
        /// <summary>
        /// Time of the last accepted data; it starts at construction, so stall timing counts from
        /// then until the first frame.
        /// </summary>
        private DateTime LastupdateTime = DateTime.Now;
        private DateTime LastRestartTime = DateTime.Now;
        int Frame_HeadSize = 0;
        private XmlDownloadRecord oXmlDownloadRecord = null;
        enum DownloadStatus
        { 
             none,
             Downloading,
             downloadError,
             downloadSuccess,
             Stop,
             pause
        }
        private DownloadStatus bDownloadStatus = DownloadStatus.none;

        /// <summary>
        /// A Windows Forms timer raises Tick through the message loop of the thread that starts it,
        /// so progress checks need that thread to pump messages.
        /// </summary>
        private System.Windows.Forms.Timer PlayPosTimer = new System.Windows.Forms.Timer();
        public string CurDownFileName = "";
        public string FilePath = "";
        public DownLoad(XmlLogin _oXmlLogin)
        {
            Random srd = new Random();
            int num = srd.Next(10000, 1000000);
            // The id is a random value in 10000..999999 plus the current ten-thousandths of a
            // second, 0..9999; for example 123456 and "0420" give 123876.
            DownloadId = (uint)(num + int.Parse(DateTime.Now.ToString("ffff")));
            oXmlLogin = _oXmlLogin;
           Frame_HeadSize =  Marshal.SizeOf(typeof(CamaraDefine.Frame_Head));
            //下载计时器
            this.PlayPosTimer.Tick += new System.EventHandler(this.DownPosTimer_Tick);
         
         
            // The connection starts here, before StartDownload has supplied the file that DoStart
            // reads.
            CreateConnect();
        }
   
        private void CreateConnect()
        {
            __login_user_info_t login = new __login_user_info_t();
            login.szDid = oXmlLogin.deviceid;
            login.szServIp = oXmlLogin.address;
            login.ServPort = (ushort)oXmlLogin.port;
            login.szUser = oXmlLogin.user;
            login.szPwd = oXmlLogin.password;

            UserId = Cam360SDK.device_net_work_createInstance(login, 1);
            // The uint handle is read as signed, so a value with the high bit set counts as
            // failure and no callbacks are registered.
            if ((int)UserId >= 0)
            {

                if (bConnectBack == null)
                {
                    bConnectBack = new EventCallbackHandler(DoConnectBack);
                }

                Cam360SDK.device_net_work_set_event_callback(UserId, bConnectBack, new IntPtr(DownloadId));
                Cam360SDK.device_net_work_start((int)UserId);

                if (bAVDataCallBack == null)
                {
                    bAVDataCallBack = new AVDataCallBack(DoAVDataCallBack);
                }
                Cam360SDK.device_record_data_callback(UserId, bAVDataCallBack, new IntPtr(DownloadId));
            }
        }
        private delegate void StartDelegate();
        private void DoConnectBack(ushort eventType, IntPtr userdata)
        {
            // Only the connected event starts the transfer, and only from the none state, so a
            // repeated event does not start a second playback or writer.
            if (Cam360SDK.NET_EVENT_CONNECTED == eventType && DownloadStatus.none == bDownloadStatus)
            {

                // BeginInvoke runs DoStart on a thread-pool thread, so the SDK event callback
                // returns without waiting for the writer and playback command.
                StartDelegate del = new StartDelegate(DoStart);
                del.BeginInvoke(null, null);

            }
        }
        private void DoStart()
        {
            // The writer exists and the state is Downloading before the device playback command
            // goes out, so DoAVDataCallBack keeps the first frames.
            bWriteHost = new WriteHost(FilePath, WriteHost.AudioType.PCMA_ID, 12);
            bDownloadStatus = DownloadStatus.Downloading;
            StartDeviceDownload();
        }
        /// <summary>
        /// Sends the playback command from offset PlaySize, so after a restart the device resumes
        /// at the bytes already counted; setting CurDownFileName here lets StopConnect and the
        /// pool's name lookup find this transfer.
        /// </summary>
        private void StartDeviceDownload()
        {
            CamaraDefine.CameraPlayRecordFile playParam = new CamaraDefine.CameraPlayRecordFile();
            playParam.pos = PlaySize;
            playParam.szFilename = oXmlDownloadRecord.filename;
            CurDownFileName = oXmlDownloadRecord.filename;
           
            playParam.mode = 4; // 0 - real 1 - event 2 - time 3 - file 4_file_speed

            byte[] p_cmd = Utils.StructToBytes(playParam);
            Cam360SDK.device_record_playback_control(UserId, p_cmd);
        }
        /// <summary>
        /// 开始下载
        /// </summary>
        public int StartDownload(XmlDownloadRecord xml,ReplayPositionCallback _progressCallback)
        {
            progressCallback = _progressCallback;
            FileTotalSize = (uint)xml.size;
            oXmlDownloadRecord = xml;
            // For example path D:\rec and filename cam1 give D:\rec\cam1.mp4.
            FilePath = oXmlDownloadRecord.Config.path + "\\" + oXmlDownloadRecord.Config.filename + ".mp4";
            bDownloadStatus = DownloadStatus.none;
 
            PlayPosTimer.Interval = 300;
            PlayPosTimer.Start();
            // Registering evicts and stops any other download of the same device.
            DownloadDataPool.Add(this);
            return 0;
        }
        /// <summary>
        /// 停止下载
        /// </summary>
        public int StopDownload(XmlDownloadControl xml)
        {
            // Only value 1 stops; any other value leaves the download running, and the method
            // returns 0 either way.
            if (xml.Control.value == 1)
            {
                // Set first, so data that still arrives is not written into the closed writer.
                bDownloadStatus = DownloadStatus.Stop;
                // The stop command must go out before CurDownFileName is cleared, because
                // StopConnect sends it only when the name is set. The connection made in the
                // constructor is then closed and destroyed.
                StopConnect();
                Cam360SDK.device_net_work_stop((int)UserId);
                Cam360SDK.device_net_work_destroyInstance(UserId);
                PlayPosTimer.Stop();
                CurDownFileName = "";
                FileTotalSize = 0;
                PlaySize = 0;
                if (bWriteHost != null)
                {
                    bWriteHost.StopWrite();
                }
                DownloadDataPool.Remove((int)DownloadId);
            }
           
            return 0;
        }
        /// <summary>
        /// Sends mode 17 from offset 0 for the current file; with no file name set, nothing is
        /// sent.
        /// </summary>
        private void StopConnect()
        {
            if (CurDownFileName != "")
            {
                CamaraDefine.CameraPlayRecordFile playParam = new CamaraDefine.CameraPlayRecordFile();
                playParam.pos = 0;
                playParam.szFilename = CurDownFileName;
           
                playParam.mode = 17; // m_Stop_Play 0 - real 1 - event 2 - time 3 - file 4_file_speed
                byte[] p_cmd = Utils.StructToBytes(playParam);
                Cam360SDK.device_record_playback_control(UserId, p_cmd);
            }
        }
        private void DownPosTimer_Tick(Object sender, EventArgs e)
        {
            //查询
            if (bDownloadStatus == DownloadStatus.Downloading)
            {
                int percent = 0;
                if (FileTotalSize > 0)
                {
                    // Example: PlaySize 1,500,000 of FileTotalSize 6,000,000 gives 25.
                    percent = (int)((double)PlaySize / FileTotalSize * 100);
                    ResultPlayPos = percent;
                }

                TimeSpan ts = DateTime.Now - LastupdateTime;
                // With FileTotalSize 0, PlaySize is never below it, so the first Downloading tick
                // stops the download.
                if (PlaySize >= FileTotalSize || ts.TotalSeconds > 600)
                {
                    XmlDownloadControl oxmlControl = new XmlDownloadControl();
                    oxmlControl.Control = new DownloadControl();
                    oxmlControl.Control.value = 1;
                    StopDownload(oxmlControl);
                    return;
                }
                // After 60 seconds with no data, playback is restarted from PlaySize, at most once a
                // minute. The time of the last data stays, so the 600-second limit still ends it.
                if (ts.TotalSeconds > 60 && (DateTime.Now - LastRestartTime).TotalSeconds > 60)
                {
                    StopConnect();
                    StartDeviceDownload();
                    LastRestartTime = DateTime.Now;
                }

                //同时给前台回调
                if (progressCallback != null)
                {
                    XmlReplayProgress oXml = new XmlReplayProgress();
                    oXml.deviceid = oXmlLogin.deviceid;
                    oXml.position = percent;
                    string ret = oXml.GetXmlText();
                    if (ret != "" && ret != null)
                    {
                        progressCallback(ret, XmlDataType.XML_Stream, 0, 0);
                    }
                }
            }
        }

        /// <summary>
        /// 数据回调
        /// </summary>
        private void DoAVDataCallBack(IntPtr buffer, UInt32 bufferSize, IntPtr userData)
        {
            // Any exception in this callback is caught and swallowed, so the frame is dropped and
            // nothing propagates to the SDK thread.
            try
            {
                // Frames arriving before DoStart or after StopDownload are ignored and not
                // counted.
                if (bDownloadStatus != DownloadStatus.Downloading)
                {
                    return;
                }
                LastupdateTime = DateTime.Now;
                PlaySize += bufferSize;
                // PlaySize counts payload only, for example a 1040-byte buffer with a 40-byte
                // header adds 1000; the count is updated before the frame is checked.
                PlaySize -= (uint)Frame_HeadSize;
                uint dwTimeStamp = 0;
                WriteHost.DataType type = WriteHost.DataType.Video;
                CamaraDefine.Frame_Data packetData =
                    Utils.MarshalPtrToStruct<CamaraDefine.Frame_Data>(buffer);
                // A missing buffer or a length outside 0..frameBuf.Length drops the frame.
                if (packetData.frameBuf == null || packetData.head.len < 0 || packetData.head.len > packetData.frameBuf.Length)
                {
                    return;
                }
                byte[] frameData = new byte[packetData.head.len];

                // Timestamp in milliseconds: sectime 12 and militime 345 give 12345; the uint
                // arithmetic wraps modulo 2^32 once sectime exceeds 4294967.
                dwTimeStamp = (uint)packetData.head.sectime;
                dwTimeStamp *= 1000;
                dwTimeStamp += (uint)packetData.head.militime;


                if (packetData.head.type == 6)
                {
                    type = WriteHost.DataType.Audio;
                }


                System.Array.Copy(packetData.frameBuf, 0, frameData, 0, frameData.Length);

                if (bWriteHost != null)
                {
                    bWriteHost.WriteVideoData(frameData, type, dwTimeStamp);
                }
            }
            catch (Exception ex)
            { }

        }
    }
}
