/*
 * Manages playback of recordings stored on one networked camera through Cam360SDK. The constructor
 * creates an SDK connection and registers connect, file-search and data callbacks, all tagged with
 * a per-instance RecordId. DeviceSearchRecord sends a time-range query. Per-file callbacks then
 * add entries to ResultRecordFileList on thread pool threads, and a one-second timer raises
 * OnIPCEventCallbackHandler with the list once every counted file has arrived or 40 seconds have
 * passed. StartRecordPlay starts remote playback, optionally into a local player whose incoming
 * byte count drives a 300 ms progress callback. StopRecordPlay ends playback and resets that
 * state, and the capture, local recording and sound calls act on the current playId.
 */
using System;
using System.Collections.Generic;
using IPCDriver.Xml;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using IPCDriver.MP4Write;


namespace IPCDriver.brivilio
{
    public class Record
    {

        private enum RecordStatus
        {
            none, Connecting, ConnectError, ConnectSuccess
        }

        public Record(uint _userId, XmlLogin _oXmlLogin)
        {

            // RecordId is a random number from 10000 to 999999 plus the clock's
            // ten-thousandths-of-a-second digits (0 to 9999). For example, 123456 plus 42 gives
            // 123498. It is passed as user data to every callback so that data can be matched to
            // this instance.
            Random random = new Random();
            int randnum = random.Next(10000, 1000000);
            RecordId = (uint)(randnum + int.Parse(DateTime.Now.ToString("ffff")));

            UserId = _userId;
            oXmlLogin = _oXmlLogin;

            // These are WinForms timers, so their Tick handlers run through the message loop of
            // the thread that created this object, not on SDK threads.
            SearchTimer.Tick += new EventHandler(SearchTimer_Tick);
            PlayPosTimer.Tick += new EventHandler(PlayPosTimer_Tick);

            RecordDataPool.Add(this);

            __login_user_info_t login = new __login_user_info_t();
            login.szDid = oXmlLogin.deviceid;
            login.szServIp = oXmlLogin.address;
            login.ServPort = oXmlLogin.port;
            login.szUser = oXmlLogin.user;
            login.szPwd = oXmlLogin.password;

            // UserId is replaced by the SDK handle. A negative handle is the SDK's error value, and
            // then no callback is registered.
            UserId = Cam360SDK.device_net_work_createInstance(login, 1);
            if ((int)UserId >= 0)
            {

                // Each delegate is kept in a field so it stays reachable while the SDK holds its
                // function pointer; a collected delegate would leave native code calling into
                // freed memory.
                bConnectBack = new EventCallbackHandler(DoConnectBack);
                Cam360SDK.device_net_work_set_event_callback(UserId, bConnectBack, (IntPtr)RecordId);
                // The event callback is registered before start, so a connect event raised once
                // the connection starts can reach DoConnectBack.
                Cam360SDK.device_net_work_start((int)UserId);

                bSearchSdFilesCallbackV2 = new SearchSdFilesCallbackV2(DoSearchSdFilesCallbackV2);
                Cam360SDK.device_record_file_callback(UserId, bSearchSdFilesCallbackV2, (IntPtr)RecordId);

                bAVDataCallBack = new AVDataCallBack(DoAVDataCallBack);
                Cam360SDK.device_record_data_callback(UserId, bAVDataCallBack, (IntPtr)RecordId);
            }

        }

        private void DoConnectBack(ushort eventType, IntPtr userdata)
        {
            // Only the connected event marks the connection as successful. Other codes leave the
            // status unchanged.
            if (eventType == Cam360SDK.NET_EVENT_CONNECTED)
            {
                bRecordStatus = RecordStatus.ConnectSuccess;
            }
        }


        #region Record event
        public event IPCEventCallbackHandler OnIPCEventCallbackHandler;

        #endregion
        public uint UserId;
        public XmlLogin oXmlLogin;
        public uint RecordId;
        #region Record Search

        private Timer SearchTimer = new Timer();
        /// <summary>
        /// Stays -1 until the first per-file callback reports the total count.
        /// </summary>
        private int ResultCount = -1;
        /// <summary>
        /// -1 before any file is added; after n adds it is n - 1, the index of the last added
        /// entry.
        /// </summary>
        private int ResultIndex = -1;
        private DateTime SearchDateTime = DateTime.Now;
        private List<RecordFile> ResultRecordFileList = new List<RecordFile>();

        SearchSdFilesCallbackV2 bSearchSdFilesCallbackV2 = null;

        #endregion Record Search

        #region Player
        /// <summary>
        /// 0 means no local player exists. StartRecordPlay sets it and StopRecordPlay resets it.
        /// </summary>
        private UInt32 playId = 0;
        private AVDataCallBack bAVDataCallBack;
        private delegate void DoDeviceSearchResultCallDelegate(CamaraDefine.STRU_SDCARD_RECORD_FILE oSTRU_SDCARD_RECORD_FILE);
        public ReplayPositionCallback progressCallback;
        private EventCallbackHandler bConnectBack = null;
        private RecordStatus bRecordStatus = RecordStatus.none;
        private Timer PlayPosTimer = new Timer();
        #endregion

        public int DeviceSearchRecord(XmlSearchRecordFile xml)
        {
            // Only whole seconds are passed on; the components are copied one by one, and any
            // fraction of a second is dropped.
            DateTime oStartTime = DateTime.Parse(xml.start);
            DateTime oEndTime = DateTime.Parse(xml.stop);

            CamaraDefine.Search_File oSearch = new CamaraDefine.Search_File();

            oSearch.startTime = new CamaraDefine.AP_STRU_DateTime();
            oSearch.startTime.nYear = oStartTime.Year;
            oSearch.startTime.nMonth = oStartTime.Month;
            oSearch.startTime.nDay = oStartTime.Day;
            oSearch.startTime.nHour = oStartTime.Hour;
            oSearch.startTime.nMinute = oStartTime.Minute;
            oSearch.startTime.nSecond = oStartTime.Second;

            oSearch.endTime = new CamaraDefine.AP_STRU_DateTime();
            oSearch.endTime.nYear = oEndTime.Year;
            oSearch.endTime.nMonth = oEndTime.Month;
            oSearch.endTime.nDay = oEndTime.Day;
            oSearch.endTime.nHour = oEndTime.Hour;
            oSearch.endTime.nMinute = oEndTime.Minute;
            oSearch.endTime.nSecond = oEndTime.Second;
            byte[] _nSearch_FilesPara = Utils.StructToBytes(oSearch);

            // Reset for each search, before it is sent, so a quick answer is kept. A count of -1
            // means no file has been reported yet.
            ResultCount = -1;
            ResultIndex = -1;
            SearchDateTime = DateTime.Now;
            ResultRecordFileList.Clear();

            int result = Cam360SDK.device_record_file_search(UserId, _nSearch_FilesPara);


            // Polled once a second; SearchDateTime, set above, anchors the 40-second limit.
            SearchTimer.Interval = 1000;
            SearchTimer.Start();


            // The SDK's result code is returned unchanged, and the timer runs even when that code
            // reports a failure.
            return result;
        }
        private void SearchTimer_Tick(object sender, EventArgs e)
        {
            TimeSpan ts = DateTime.Now - SearchDateTime;
            // With ResultCount 3, the three adds move ResultIndex from -1 to 2, and 2 >= 3 - 1
            // triggers the report. If no file callback ever arrives, ResultCount stays -1, and
            // after 40 seconds an empty list is sent.
            if ((ResultIndex >= ResultCount - 1 && ResultCount != -1)
                || ts.TotalSeconds > 40)
            {
                XmlRecordFileResult oXmlPositionRecordFileResult = new XmlRecordFileResult();
                oXmlPositionRecordFileResult.filelist = ResultRecordFileList;

                if (OnIPCEventCallbackHandler != null)
                {

                    XmlEventHead _EventHead = new XmlEventHead();
                    _EventHead.deviceid = oXmlLogin.deviceid;
                    // The file query result event carries the search result list.
                    _EventHead.EventCode = (int)E_Event_Code.File_Query_Result;
                    string body;
                    // Serialized under the same lock that the adding threads take, so the list
                    // cannot change while it is written.
                    lock (ResultRecordFileList)
                    {
                        body = oXmlPositionRecordFileResult.GetXmlText();
                    }
                    OnIPCEventCallbackHandler(_EventHead.GetXmlText(),
                      (int)XmlDataType.XML_Stream,
                      body,
                      (int)XmlDataType.XML_Stream, 0, 0);

                }
                // Stopped whether or not a handler is attached, so each search reports at most
                // once.
                SearchTimer.Stop();
            }

        }
        
        /// <summary>
        /// Called from native code once per file. nFileCount is the total, and ResultIndex counts
        /// the files added to the list.
        /// </summary>
        private void DoSearchSdFilesCallbackV2(IntPtr STRU_SDCARD_RECORD_FILE, IntPtr pUser)
        {
            // The native record is copied into a managed struct before the callback returns.
            CamaraDefine.STRU_SDCARD_RECORD_FILE xRecord = Utils.MarshalPtrToStruct<CamaraDefine.STRU_SDCARD_RECORD_FILE>(STRU_SDCARD_RECORD_FILE);
            // Every callback repeats the total, so the latest value wins.
            ResultCount = xRecord.nFileCount;

            DoDeviceSearchResultCallDelegate _DoDeviceSearchResultCallDelegate = new DoDeviceSearchResultCallDelegate(DoDeviceSearchResultCall);
            // BeginInvoke queues the add on a thread pool thread and returns at once. As a result,
            // list order need not match callback order, and adds can finish after the count is
            // already set.
            _DoDeviceSearchResultCallDelegate.BeginInvoke(xRecord, null, null);
        }
        private void DoDeviceSearchResultCall(CamaraDefine.STRU_SDCARD_RECORD_FILE oSTRU_SDCARD_RECORD_FILE)
        {
            RecordFile _RecordFile = new RecordFile();
            _RecordFile.filename = oSTRU_SDCARD_RECORD_FILE.szFileName;
            _RecordFile.size = oSTRU_SDCARD_RECORD_FILE.nFileSize;

            // nFileDate is read as seconds since 1970 and converted through GetTime.
            DateTime StartTime = GetTime(oSTRU_SDCARD_RECORD_FILE.nFileDate.ToString());
            _RecordFile.starttime = StartTime.ToString("yyyy-MM-dd HH:mm:ss");

            _RecordFile.type = 1;//曰常录像

            // Counted only once it is in the list, so the timer never reports a list still missing
            // a counted file; the lock keeps adds from several threads apart.
            lock (ResultRecordFileList)
            {
                ResultRecordFileList.Add(_RecordFile);
                ResultIndex++;
            }
        }


        /// <summary>
        /// 时间戳转Datetime时间
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private DateTime GetTime(string timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the seconds by 10^7, the number of 100-nanosecond
            // ticks in a second. So "86400" becomes 864000000000 ticks, one day after the local
            // epoch start. Text that is not an integer makes long.Parse throw.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            DateTime target = dtStart.Add(toNow);
            return target;
        }

        /// <summary>
        /// The expected size in bytes of the file being played; 0 means unknown and keeps reported
        /// progress at 0.
        /// </summary>
        private UInt32 CurrPositionFileTotalSize = 0;
        /// <summary>
        /// Bytes received through DoAVDataCallBack since playback started.
        /// </summary>
        private UInt32 PlaySize = 0;
        private int ResultPlayPos = 0;

        /// <summary>
        /// Empty when nothing is playing. StopRecordPlay uses it both as that flag and as the file
        /// name in its stop request.
        /// </summary>
        private String CurPlayFileName = "";
        /// <summary>
        /// 开始播放录像
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public int StartRecordPlay(XmlReplay xml, ReplayPositionCallback _progressCallback)
        {
            // Stored for PlayPosTimer_Tick, which reports progress through it.
            progressCallback = _progressCallback;


            // xml.size is in megabytes: 5 gives 5 * 1024 * 1024 = 5242880 bytes. The product is
            // computed in int, so only sizes up to 2047 fit.
            CurrPositionFileTotalSize = (uint)(xml.size * 1024 * 1024);


            CamaraDefine.CameraPlayRecordFile playParam = new CamaraDefine.CameraPlayRecordFile();
            playParam.pos = 0;
            playParam.szFilename = xml.filename;


            CurPlayFileName = xml.filename;
            // Only open == 1 creates a local player and the progress timer. Any other value sends
            // the mode 17 request with no player, the same mode that StopRecordPlay sends.
            if (xml.display.open == 1)
            {

                if (UserId >= 0)
                {
                    playId = Cam360SDK.x_player_createPlayInstance(0);
                    if (playId == 0)
                    {
                        // Unknown reports that no player instance could be created.
                        return (int)ErrorCode.Unknown;
                    }
                    // The player draws into the window handle the caller supplies in
                    // display.CtrlHandle.
                    Cam360SDK.x_player_setPlayWnd(playId, new IntPtr(xml.display.CtrlHandle));
                    Cam360SDK.x_player_startPlay(playId);

                    // The player is created and started before the mode 4 request is sent, so
                    // frames reaching DoAVDataCallBack find a live playId.
                    playParam.mode = 4;
                    byte[] _bPlayInfo = IPCDriver.Utils.StructToBytes(playParam);
                    Cam360SDK.device_record_playback_control(UserId, _bPlayInfo);
                    // Progress is reported every 300 ms until StopRecordPlay stops the timer.
                    PlayPosTimer.Interval = 300;
                    PlayPosTimer.Start();
                }
            }
            else
            {
                playParam.mode = 17;
                byte[] _bPlayInfo = IPCDriver.Utils.StructToBytes(playParam);
                Cam360SDK.device_record_playback_control(UserId, _bPlayInfo);
            }


            // Returns 0 on every path except a failed player creation.
            return 0;
        }
        /// <summary>
        /// 停止播放录像文件
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public int StopRecordPlay(XmlReplayClose xml)
        {

            // With no file playing, no stop request is sent, but the resets below still run.
            if (CurPlayFileName != "")
            {



                CamaraDefine.CameraPlayRecordFile playParam = new CamaraDefine.CameraPlayRecordFile();
                playParam.pos = 0;
                playParam.szFilename = CurPlayFileName;
                playParam.mode = 17;
                byte[] _bPlayInfo = IPCDriver.Utils.StructToBytes(playParam);
                Cam360SDK.device_record_playback_control(UserId, _bPlayInfo);


                //释放解码资源
                if (playId > 0)
                {
                    // The player is stopped before it is destroyed. playId is 0 when playback was
                    // started without a local player, which skips both calls.
                    Cam360SDK.x_player_stopPlay(playId);
                    Cam360SDK.x_player_destroyPlayInstance(playId);
                }
            }
            // Reset on every call, so a second StopRecordPlay only stops the timer again.
            playId = 0;


            PlayPosTimer.Stop();
            CurPlayFileName = "";
            CurrPositionFileTotalSize = 0;
            PlaySize = 0;
            ResultPlayPos = 0;
            return 0;
        }

        private void PlayPosTimer_Tick(object sender, EventArgs e)
        {

            int nPosCalc = 0;
            if (CurrPositionFileTotalSize > 0)
            {

                // A truncated integer percent: 1048576 of 5242880 bytes gives 20.
                nPosCalc = (int)(((double)PlaySize / (double)CurrPositionFileTotalSize) * 100);
            }

            // The timer keeps ticking even with no callback set; only StopRecordPlay stops it.
            if (progressCallback != null)
            {
                XmlReplayProgress oXmlReplayProgress = new XmlReplayProgress();
                oXmlReplayProgress.deviceid = oXmlLogin.deviceid;
                oXmlReplayProgress.position = nPosCalc;
                //发送回调函数
                progressCallback(oXmlReplayProgress.GetXmlText(), XmlDataType.XML_Stream, 0, 0);
            }
        }

        private void DoAVDataCallBack(IntPtr buffer, UInt32 bufferSize, IntPtr userData)
        {
            // userData carries the RecordId given at registration, so data tagged for another
            // instance is ignored.
            if ((int)userData == (int)RecordId)
            {
                Cam360SDK.x_player_inputNetFrame(playId, buffer, bufferSize);
                // Audio started by ReplaySoundControl uses this same callback, so its bytes also
                // count toward PlaySize.
                PlaySize += bufferSize;
            }
        }
        /// <summary>
        /// 抓图
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public int ReplayCaptureControl(XmlReplayCapture xml)
        {
            // Captures from the local player into the path named in the request.
            Cam360SDK.x_player_capturePicture(playId, xml.capture.filename);
            return 0;
        }
        /// <summary>
        /// 录像，开始，停止
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public int ReplayRecordControl(XmlReplayRecord xml)
        {
            // value 1 starts local recording with settings read fresh from Initialize.xml on each
            // call; any other value stops it.
            if (xml.record.value == 1)
            {
                string xmlPath = Application.StartupPath + @"\xml\Initialize\Initialize.xml";
                XmlDocument _xml = new XmlDocument();
                // Each setting node must exist: a missing one makes SelectSingleNode return null,
                // and the InnerText read then throws.
                _xml.Load(xmlPath);

                string path = @"c:\";

                XmlNode node = _xml.SelectSingleNode("config/record/root");
                // The configured root is used only if that directory already exists; otherwise
                // recordings go to c:\.
                if (Directory.Exists(node.InnerText)) 
                {
                    path = node.InnerText;
                }

                node = _xml.SelectSingleNode("config/record/package/time");

                uint nTimeLen = 3000;
                // TryParse sets the out value to 0 on failure, so a default must be assigned
                // again. Text that does not parse gives 3000 for time, 600 for size, 1 for
                // overwrite and 300 for reserved space.
                if (!uint.TryParse(node.InnerText, out nTimeLen))
                {
                    nTimeLen = 3000;
                }

                node = _xml.SelectSingleNode("config/record/package/size");
                uint nFileLen = 3000;
                if (!uint.TryParse(node.InnerText, out nFileLen))
                {
                    nFileLen = 600;
                }

                node = _xml.SelectSingleNode("config/record/disk/overwrite");
                int nRecordCover = 1;
                if (!int.TryParse(node.InnerText, out nRecordCover))
                {
                    nRecordCover = 1;//是否覆盖
                }

                node = _xml.SelectSingleNode("config/record/disk/reserved");
                uint nReservedDiskSpace = 300;
                if (!uint.TryParse(node.InnerText, out nReservedDiskSpace))
                {
                    nReservedDiskSpace = 300;//预留空间，m
                }


                record_info_t xRecordInfo = new record_info_t();
                xRecordInfo.recordCover = nRecordCover;
                xRecordInfo.recordFileLen = nFileLen;
                xRecordInfo.recordTimeLen = nTimeLen;
                // Recordings are named after the device id from the request.
                xRecordInfo.szName = xml.deviceid;
                xRecordInfo.reservedDiskSpace = nReservedDiskSpace;
                xRecordInfo.szPath = path;
                Cam360SDK.x_player_startlocalrecord(playId, xRecordInfo);
            }


            else
            {
                Cam360SDK.x_player_stoplocalrecord(playId);
            }

            return 0;
        }
        /// <summary>
        /// 声音操作，开启，关闭
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public int ReplaySoundControl(XmlReplaySoundControl xml)
        {

            //开启
            if (xml.sound.value == 1)
            {

                // Player sound opens only when a local player exists, but device audio is
                // requested either way, and its data arrives through DoAVDataCallBack.
                if (playId > 0)
                {
                    Cam360SDK.x_player_openSound(playId);
                }
                Cam360SDK.device_net_work_startAudio(UserId, 1, bAVDataCallBack, (IntPtr)RecordId);

            }
            //关闭
            else
            {
                if (playId > 0)
                {
                    Cam360SDK.x_player_closeSound(playId);
                }
                //关闭
                Cam360SDK.device_net_work_stopAudio(UserId);
            }


            return 0;
        }
    }
}
