/*
 * Binds one camera (IPC) to one video tile: it drives the SDK for live view and remote replay into
 * the black video panel, and it reports clicks, double-clicks and drag-drops to its host through
 * events. The current PlayerMode in _mode decides which SDK calls the control methods make and
 * which toolbar buttons appear on hover. RealVideoStart and ReplayStart both call StopPlay first,
 * which turns off talk, local recording and sound before closing the stream and clearing _ipc.
 * Changes to recording or talk state are followed by UpdateOSD, which rebuilds the on-screen text
 * from the current flags. A full-screen live cell opens a PTZ panel when the pointer enters its
 * bottom-right corner, and the zoom buttons move a level from 0 to 6 that GetZoom turns into a
 * centered crop rectangle.
 */
using IPCDriver;
using IPCDriver.Xml;
using System;
using System.Windows.Forms;
using System.IO;
using IPCEntity;
using System.Drawing;
using IPCCommon.CoreObj;
using IPCCommon.Localization;
using Raltebex.DBInterface;

namespace IPCCommon
{
    public partial class UCVideoCell : IPCUC
    {
        /// <summary>
        /// Set by the host and copied into ipc.LiveViewPlayerIndex when live video opens
        /// successfully, so the camera records which tile shows it.
        /// </summary>
        private int _id;
        private Point _cellLocation = new Point();
        /// <summary>
        /// Drives every switch in this class. PlayFile is handled only for button visibility; the
        /// SDK control methods treat it like None.
        /// </summary>
        private PlayerMode _mode;
        private IPC _ipc;
        /// <summary>
        /// Captured once in the constructor. Live video, replay and zoom all target this one native
        /// window.
        /// </summary>
        private IntPtr _videoPnlHandle = IntPtr.Zero;
        private string _replayFileName = "";
        /// <summary>
        /// Kept beside _ipc.Recording, and both are written together on success. UpdateOSD reads
        /// this flag, while btnRecord_Click reads the camera's flag.
        /// </summary>
        private bool _recording;    // 是否正在本地录像
        private bool _isFullScr;
        /// <summary>
        /// Changes only after the SDK accepts a sound on/off call. It decides the sound button
        /// image and the toggle direction.
        /// </summary>
        private bool _sounded;
        /// <summary>
        /// Borderless PTZ popup, or null when none is open. It is cleared on mouse-up, when the
        /// pointer leaves the corner, and by its own FormClosed handler.
        /// </summary>
        private IPCForm frmPTZ;

        /// <summary>
        /// Raised on drop so the host decides how to start video in this cell. The cell does not
        /// start it on its own.
        /// </summary>
        public delegate void RequestStartRealVideoEventHandler(UCVideoCell cell, IPC ipc);

        public event EventHandler ClickVideo;
        public event EventHandler RClickVideo;
        public event EventHandler DblClickVideo;
        public event EventHandler RequestStopRecord;
        public event RequestStartRealVideoEventHandler RequestStartRealVideo;

        /// <summary>
        /// Reading pnlVideo.Handle forces the native window to be created, so CtrlHandle is valid
        /// before the cell is shown.
        /// </summary>
        public UCVideoCell()
        {
            InitializeComponent();
            BorderStyle = BorderStyle.None;

            lblTitle.Text = "";
            _videoPnlHandle = pnlVideo.Handle;
            lblRecordMsg.Visible = false;
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public Point CellLocation
        {
            get { return _cellLocation; }
            set { _cellLocation = value; }
        }

        public PlayerMode CurMode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        /// <summary>
        /// 视频控件句柄
        /// </summary>
        public IntPtr CtrlHandle
        {
            get { return _videoPnlHandle; }
        }

        public IPC IPC
        {
            get { return _ipc; }
            set { _ipc = value; }
        }

        public string ReplayFileName
        {
            get { return _replayFileName; }
        }

        public bool Recording
        {
            get { return _recording; }
        }

        public bool IsFullScr
        {
            get { return _isFullScr; }
            set { _isFullScr = value; }
        }

        public bool Sounded
        {
            get { return _sounded; }
        }

        /// <summary>
        /// Keeps the recording label in step with the current language, since its designer text is
        /// fixed.
        /// </summary>
        protected override void Lang_Changing(object sender, EventArgs arg)
        {
            base.Lang_Changing(sender, arg);
            lblRecordMsg.Text = StrDict["msgRecording"];
        }

        #region 事件处理
        /// <summary>
        /// Any mouse-up first closes an open PTZ popup. Then the right button raises RClickVideo
        /// and the left raises ClickVideo. Other buttons raise nothing.
        /// </summary>
        private void pnlVideo_MouseUp(object sender, MouseEventArgs e)
        {
            if (frmPTZ != null)
            {
                frmPTZ.Close();
                frmPTZ = null;
            }

            if (e.Button == MouseButtons.Right)
            {
                if (RClickVideo != null)
                {
                    RClickVideo(this, e);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (ClickVideo != null)
                {
                    ClickVideo(this, e);
                }
            }
        }

        private void pnlVideo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (DblClickVideo != null)
            {
                DblClickVideo(this, e);
            }
        }

        private void UCVideoCell_Load(object sender, EventArgs e)
        {
            pnlVideo.BackColor = Color.Black;
        }

        /// <summary>
        /// Accepts only drag data stored under the "treeNode" format, and shows Move for it;
        /// anything else gets None, so it cannot be dropped.
        /// </summary>
        private void pnlVideo_DragEnter(object sender, DragEventArgs e)
        {
            object data=e.Data.GetData("treeNode");
            if (data == null)
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// The node's Tag is read with "as", so ipc is null when the Tag is not an IPC, and the
        /// handler receives that null as it is.
        /// </summary>
        private void pnlVideo_DragDrop(object sender, DragEventArgs e)
        {
            MyNode tn = (MyNode)e.Data.GetData("treeNode");
            IPC ipc = tn.Tag as IPC;

            if (RequestStartRealVideo != null)
            {
                RequestStartRealVideo(this, ipc);
            }
        }

        /// <summary>
        /// The PTZ popup is only offered for a full-screen cell playing live video with a camera
        /// attached. Every other state returns before any popup logic.
        /// </summary>
        private void pnlVideo_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isFullScr
                || CurMode != PlayerMode.RealVideo
                || _ipc == null)
            {
                return;
            }

            // Comparisons are strict. On a 400x300 panel the popup zone is 193<X<400 and
            // 177<Y<300, which matches the popup's 207x123 size at the same corner.
            Point pnt = pnlVideo.PointToClient(MousePosition);
            if (pnt.X > pnlVideo.Width - 207 && pnt.X < pnlVideo.Width
                    && pnt.Y > pnlVideo.Height - 123 && pnt.Y < pnlVideo.Height)
            {
                // A panel already open stays as it is; moving out of the corner closes it below.
                if (frmPTZ != null)
                {
                    return;
                }
                // The popup is placed over the panel's bottom-right corner in screen coordinates
                // and kept TopMost, so it stays above the full-screen video.
                frmPTZ = new IPCForm();
                frmPTZ.Icon = null;
                frmPTZ.Text = "";
                frmPTZ.MinimizeBox = false;
                frmPTZ.MaximizeBox = false;
                frmPTZ.FormBorderStyle = FormBorderStyle.None;
                frmPTZ.FormClosed += new FormClosedEventHandler(frmPTZ_FormClosed);
                frmPTZ.StartPosition = FormStartPosition.Manual;
                frmPTZ.Location = pnlVideo.PointToScreen(new Point(pnlVideo.Width - 207, pnlVideo.Height - 123));
                frmPTZ.Size = new Size(207, 123);
                frmPTZ.TopMost = true;
                // The PTZ control gets the current camera, so its commands go to the stream shown
                // in this cell.
                UCPTZ ptz = new UCPTZ();
                ptz.IPC = _ipc;
                ptz.Dock = DockStyle.Fill;
                frmPTZ.Controls.Add(ptz);
                frmPTZ.Show();
            }
            else
            {
                if (frmPTZ != null)
                {
                    frmPTZ.Close();
                    frmPTZ = null;
                }
            }
        }

        /// <summary>
        /// Covers popups closed by other means, so a stale form is never reused and the next corner
        /// entry creates a new one.
        /// </summary>
        void frmPTZ_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmPTZ = null;
        }

        private void btnTalkMarker_Click(object sender, EventArgs e)
        {
            TalkControl(false);
        }

        /// <summary>
        /// Returns only when no camera is attached. With OSD, recording and talking all off it
        /// still sends an empty OSD, so text left from a recording or talk just stopped is cleared.
        /// </summary>
        private void UpdateOSD()
        {
            if (_ipc == null)
            {
                return;
            }

            // The OSD is rebuilt from scratch each time, so each call replaces all text on the
            // video with just the items added below.
            XmlVideoOSD osd = new XmlVideoOSD();

            if (RuntimeRes.OSDEnable)
            {
                // 显示时间
                XmlVideoOSDTextItem ti1 = new XmlVideoOSDTextItem();
                // The time item goes in position 0 and the camera name in position 3. Recording
                // uses 1 and talking uses 2, so each item keeps its own slot.
                ti1.color = RuntimeRes.OSDColor;
                ti1.context = "@@time@local";
                ti1.position = 0;

                // 显示摄像机名
                XmlVideoOSDTextItem ti2 = new XmlVideoOSDTextItem();
                ti2.color = RuntimeRes.OSDColor;
                ti2.context = _ipc.Name;
                ti2.position = 3;

                // enable is set only in this branch. With only recording or talk items, osd.enable
                // keeps whatever default XmlVideoOSD gives it.
                osd.enable = 1;
                osd.text.datalist.Add(ti1);
                osd.text.datalist.Add(ti2);
            }

            //如果正在录像，则显示
            if (_recording)
            {
                XmlVideoOSDTextItem ti3 = new XmlVideoOSDTextItem();
                ti3.color = RuntimeRes.OSDColor;
                ti3.context = StrDict["msgRecording"];
                ti3.position = 1;
                osd.text.datalist.Add(ti3);
            }


            //如果正在和摄像头对讲
            if (_ipc.Talking)
            {
                XmlVideoOSDTextItem ti3 = new XmlVideoOSDTextItem();
                ti3.color = RuntimeRes.OSDColor;
                ti3.context = StrDict["msgTalking"];
                ti3.position = 2;
                osd.text.datalist.Add(ti3);
            }

            // A failure is only logged with the camera name and code, and the caller's state is
            // not rolled back.
            ErrorCode ec = IPCSDK.OSDControl(_ipc, osd);
            if (ec != ErrorCode.Succeed)
            {
                StaticRes.PrintMsg("", _ipc.Name + "-设置osd失败：" + ec, true);
            }
        }

        // 抓图
        private void btniSnap_Click(object sender, EventArgs e)
        {
            Capture();
        }

        // 录像
        private void btnRecord_Click(object sender, EventArgs e)
        {
            // 如果摄像头在线，开始录像
            if (CurMode != PlayerMode.None)
            {
                // Toggles from the camera's Recording flag, not from _recording.
                // LocalRecordControl then sets both flags to the new value on success.
                LocalRecordControl(!_ipc.Recording, "");
            }
        }

        // 声音
        private void btniSound_Click(object sender, EventArgs e)
        {
            SoundControl(!_sounded);
        }

        // 对讲
        private void btniTalk_Click(object sender, EventArgs e)
        {
            // Reads IPC.Talking directly, so it needs a camera attached.
            TalkControl(!(IPC.Talking));
        }

        /// <summary>
        /// Shows the buttons that fit the mode: live video gets all six, remote replay drops talk,
        /// and file playback gets only snapshot and zoom. The sound and talk images switch to their
        /// H variants while that feature is on.
        /// </summary>
        private void pnlVideo_MouseEnter(object sender, EventArgs e)
        {
            switch (_mode)
            {
                case PlayerMode.RealVideo:
                    btniSnap.Visible = true;
                    btnRecord.Visible = true;
                    btniSound.Visible = true;
                    btniTalk.Visible = true;

                    btniSound.Image = Sounded ?
                        IPCCommon.Properties.Resources.soundH : IPCCommon.Properties.Resources.sound;
                    // In live mode, the talk image follows _ipc.Talking, so the icon stays right
                    // after TalkControl changes it.
                    btniTalk.Image = _ipc.Talking ?
                        IPCCommon.Properties.Resources.talkH : IPCCommon.Properties.Resources.talk;
                    btnZoomin.Visible = true;
                    btnZoomOut.Visible = true;

                    break;
                case PlayerMode.RemoteReplay:
                    btniSnap.Visible = true;
                    btnRecord.Visible = true;
                    btniSound.Visible = true;
                    btniSound.Image = Sounded ?
                        IPCCommon.Properties.Resources.soundH : IPCCommon.Properties.Resources.sound;

                    btnZoomin.Visible = true;
                    btnZoomOut.Visible = true;

                    break;
                case PlayerMode.PlayFile:
                    btniSnap.Visible = true;
                    btnZoomin.Visible = true;
                    btnZoomOut.Visible = true;
                    break;
                case PlayerMode.None:
                    break;
            }
        }

        /// <summary>
        /// Hides every toolbar button. Moving the pointer from the video up to the toolbar fires
        /// this, and pnlTool_MouseEnter then shows them again.
        /// </summary>
        private void pnlVideo_MouseLeave(object sender, EventArgs e)
        {
            btniSnap.Visible = false;
            btnRecord.Visible = false;
            btniSound.Visible = false;
            btniTalk.Visible = false;
            btnZoomin.Visible = false;
            btnZoomOut.Visible = false;
        }

        /// <summary>
        /// Same per-mode visibility as pnlVideo_MouseEnter, but the sound and talk images are left
        /// as they were last set.
        /// </summary>
        private void pnlTool_MouseEnter(object sender, EventArgs e)
        {
            switch (_mode)
            {
                case PlayerMode.RealVideo:
                    btniSnap.Visible = true;
                    btnRecord.Visible = true;
                    btniSound.Visible = true;
                    btniTalk.Visible = true;
                    btnZoomin.Visible = true;
                    btnZoomOut.Visible = true;

                    break;
                case PlayerMode.RemoteReplay:
                    btniSnap.Visible = true;
                    btnRecord.Visible = true;
                    btniSound.Visible = true;
                    btnZoomin.Visible = true;
                    btnZoomOut.Visible = true;

                    break;
                case PlayerMode.PlayFile:
                    btniSnap.Visible = true;
                    btnZoomin.Visible = true;
                    btnZoomOut.Visible = true;
                    break;
                case PlayerMode.None:
                    break;
            }
        }

        #endregion

        #region 播放控制接口
        /// <summary>
        /// Live and replay sound use different SDK calls. _sounded changes only on success, and the
        /// return value tells the caller whether it did. Other modes return false with no call.
        /// </summary>
        internal bool SoundControl(bool enable)
        {
            switch (_mode)
            {
                case PlayerMode.RealVideo:
                    {
                        ErrorCode ec = IPCSDK.RealSoundControl(_ipc, enable);
                        if (ec == ErrorCode.Succeed)
                        {
                            _sounded = enable;
                        }
                        return ec == ErrorCode.Succeed;
                    }
                case PlayerMode.RemoteReplay:
                    {
                        ErrorCode ec = IPCSDK.ReplaySoundControl(_ipc, enable);
                        if (ec == ErrorCode.Succeed)
                        {
                            _sounded = enable;
                        }

                        return ec == ErrorCode.Succeed;
                    }
                case PlayerMode.None:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only live video supports talk. _ipc.Talking changes only on success, but UpdateOSD runs
        /// either way so the OSD reflects the actual state. Every other mode returns false.
        /// </summary>
        internal bool TalkControl(bool enable)
        {
            switch (_mode)
            {
                case PlayerMode.None:
                    break;
                case PlayerMode.RealVideo:
                    {
                        ErrorCode ec = IPCSDK.RealTalkControl(_ipc, enable);
                        if (ec == ErrorCode.Succeed)
                        {
                            _ipc.Talking = enable;
                        }

                        UpdateOSD();

                        return ec == ErrorCode.Succeed;
                    }
                case PlayerMode.RemoteReplay:
                    break;
                default:
                    break;
            }

            return false;
        }

        // 抓图控制
        internal bool Snap(string fileName)
        {
            // Live video sends a CaptureControl with enable and value both 1. Replay passes just
            // the file name. File playback and None return false, so Capture reports failure for
            // them.
            switch (_mode)
            {
                case PlayerMode.RealVideo:
                    {
                        CaptureControl cc = new CaptureControl();
                        cc.enable = 1;
                        cc.filename = fileName;
                        cc.value = 1;

                        ErrorCode ec = IPCSDK.RealCaptureControl(_ipc, cc);
                        return ec == ErrorCode.Succeed;
                    }
                case PlayerMode.RemoteReplay:
                    {
                        ErrorCode ec = IPCSDK.ReplayCapture(_ipc, fileName);
                        return ec == ErrorCode.Succeed;
                    }
                case PlayerMode.None:
                default:
                    return false;
            }
        }

        // 本地录像
        internal bool LocalRecordControl(bool enable, string filename)
        {
            // The filename argument is not used here. rc.enable is always 1, and rc.value carries
            // the on/off choice: 1 starts recording, 0 stops it.
            switch (_mode)
            {
                case PlayerMode.RealVideo:
                    {
                        RecordControl rc = new RecordControl();
                        rc.enable = 1;
                        rc.value = enable ? 1 : 0;

                        // On failure, live mode reports only a failed start, while replay mode
                        // below reports any failure. Neither flag changes, and UpdateOSD is not
                        // called.
                        ErrorCode ec = IPCSDK.RealRecordControl(_ipc, rc, enable);
                        if (ec != ErrorCode.Succeed)
                        {
                            // 开始录像失败
                            if (enable)
                            {
                                StaticRes.PrintMsg(this, LangMng.StrDictPublic["msgStartLocalRecordFailed"],
                                    false);
                            }
                            return false;
                        }

                        _ipc.Recording = enable;
                        _recording = enable;

                        UpdateOSD();

                        // The red recording label is only shown for Onvif devices. Other providers
                        // rely on the OSD text set by UpdateOSD.
                        if (Utils.GetDeviceType(_ipc.GUID) == IPCProvider.Onvif)
                        {
                            lblRecordMsg.Visible = enable;
                        }
                        return true;
                    }
                case PlayerMode.RemoteReplay:
                    {
                        RecordControl rc = new RecordControl();
                        rc.enable = 1;
                        rc.value = enable ? 1 : 0;

                        ErrorCode ec = IPCSDK.ReplayRecord(_ipc, rc);

                        if (ec != ErrorCode.Succeed)
                        {
                            StaticRes.PrintMsg(this, LangMng.StrDictPublic["msgStartLocalRecordFailed"],
                                false);
                            return false;
                        }

                        _recording = enable;
                        _ipc.Recording = enable;
                        UpdateOSD();

                        if (Utils.GetDeviceType(_ipc.GUID) == IPCProvider.Onvif)
                        {
                            lblRecordMsg.Visible = enable;
                        }
                        return true;
                    }
                // Returns true with no action, so StopPlay can call this in any mode without it
                // counting as a failure.
                case PlayerMode.None:
                default:
                    return true;
            }
        }

        /// <summary>
        /// Does nothing in None mode. Live snapshots are named from the camera GUID and name,
        /// replay snapshots from the replay file name, and file playback leaves the prefix empty.
        /// </summary>
        internal void Capture()
        {
            if (CurMode != PlayerMode.None)
            {
                // 构建文件名
                string capFileName = "";
                if (CurMode == PlayerMode.RealVideo)
                {
                    capFileName = IPC.GUID + "_" + IPC.Entity.Namex;
                }
                else if (CurMode == PlayerMode.RemoteReplay)
                {
                    capFileName = ReplayFileName;
                }

                // Snapshots are grouped in one folder per camera name under the capture path, and
                // the folder is created on first use.
                string fullPath = RuntimeRes.CaptureFilesPath + "\\" + IPC.Entity.Namex;
                if (!Directory.Exists(fullPath))
                {
                    Directory.CreateDirectory(fullPath);
                }
                // Builds "<folder>\<prefix>_<yyyyMMdd_HHmmss>.bmp". Two snapshots in the same
                // second get the same name.
                string fileName = string.Format("{0}\\{1}_{2}.bmp", fullPath, capFileName,
                    DateTime.Now.ToString("yyyyMMdd_HHmmss"));

                if (Snap(fileName))
                {
                    StaticRes.PrintMsg(this, LangMng.StrDictPublic["msgCaptureSuccess"] + ":" + fileName,
                        false);
                }
                else
                {
                    StaticRes.PrintMsg(this, LangMng.StrDictPublic["msgCaptureFailed"],
                        false);
                }
            }
        }
        #endregion

        #region IPCUC接口

        /// <summary>
        /// StopPlay runs first so any previous stream's talk, record and sound are shut down and
        /// _ipc is cleared before the new camera is bound.
        /// </summary>
        public bool RealVideoStart(IPC ipc)
        {
            StopPlay();
            _ipc = ipc;

            // Opens the stream into the panel's stored handle. On failure the title turns red and
            // _mode is not set to RealVideo, but _ipc stays set to the new camera.
            ErrorCode ec = IPCSDK.OpenVideo(ipc, CtrlHandle);
            if (ec == ErrorCode.Succeed)
            {
                ipc.LiveViewPlayerIndex = ID;
                ipc.Playing = true;
                _mode = PlayerMode.RealVideo;

                SetTitle(ipc.Entity.Namex, Color.Silver);
                UpdateOSD();
            }
            else
            {
                SetTitle(ipc.Entity.Namex + "  " + LangMng.StrDictPublic["msgVideoRequestFailed"], Color.Red);
            }

            #region 记录操作日志
            // An OpenRealVideo log entry is written whether or not the stream opened, using the
            // current user and the camera's Uid.
            TUserLog tUserLogModel = new TUserLog()
            {
                LogType = (int)UserLogType.OpenRealVideo,
                LogTime = System.DateTime.Now,
                UserX = RuntimeRes.CurUser.UserName,
                DeviceID = this._ipc.Entity.Uid
            };
            DBHelper.AddRecord(tUserLogModel);

            #endregion

            return ec == ErrorCode.Succeed;
        }

        /// <summary>
        /// Live video and remote replay are torn down. PlayFile and None fall through with no
        /// action.
        /// </summary>
        public void StopPlay()
        {
            switch (_mode)
            {
                case PlayerMode.RealVideo:
                    // Talk, recording and sound are turned off first, while the stream is still
                    // open, so each SDK call still has a session to act on.
                    TalkControl(false);
                    LocalRecordControl(false, "");
                    SoundControl(false);

                    // State is cleared even if the close fails, so the cell always ends in None
                    // with no camera.
                    IPCSDK.RealVideoClose(_ipc);     // 不判断返回值
                    SetTitle("", Color.Silver);
                    _ipc.Playing = false;
                    _mode = PlayerMode.None;

                    // 延迟一定时间重绘，避免socket调用过程中UI重绘使挂起的sockets调用失败
                    System.Threading.Thread.Sleep(500);
                    pnlVideo.Refresh();
                    _ipc = null;
                    break;

                case PlayerMode.RemoteReplay:
                    LocalRecordControl(false, "");
                    SoundControl(false);

                    // Replay state is cleared only when ReplayStop succeeds. On failure _mode and
                    // _ipc stay set, the title shows a red error, and a later StopPlay tries
                    // again.
                    ErrorCode ec = IPCSDK.ReplayStop(_ipc);
                    if (ec == ErrorCode.Succeed)
                    {
                        SetTitle("", Color.Silver);
                        _ipc.Playing = false;
                        _mode = PlayerMode.None;

                        pnlVideo.Refresh();
                        _ipc = null;
                    }
                    else
                    {
                        SetTitle(_ipc.Entity.Namex + "  " + LangMng.StrDictPublic["msgCloseVideoFailed"], Color.Red);
                    }
                    break;
            }
        }

        /// <summary>
        /// The bare file name is stored before the SDK call and kept even if the start fails.
        /// Capture uses it to name replay snapshots.
        /// </summary>
        public bool ReplayStart(IPC ipc, RecordFile file)
        {
            StopPlay();
            _ipc = ipc;

            _replayFileName = Path.GetFileName(file.filename);
            ErrorCode ec = IPCSDK.ReplayStart(ipc, pnlVideo.Handle, file);
            if (ec != ErrorCode.Succeed)
            {
                SetTitle(LangMng.StrDictPublic["msgVideoRequestFailed"], Color.Red);
                return false;
            }

            // The title shows the full recorded file name from the device. _ipc.Playing and the
            // mode are set only after a successful start.
            SetTitle(string.Format("{0}[{1}]", ipc.Entity.Namex, file.filename), Color.Silver);
            _ipc.Playing = true;
            _mode = PlayerMode.RemoteReplay;

            return true;
        }

        /// <summary>
        /// Sends the crop rectangle for channel 0 of the camera drawn in this cell's panel. On
        /// failure it returns 0 and shows a red title; otherwise it returns the error code cast to
        /// int.
        /// </summary>
        public int DisplayZoom(DisplayZoomDisplay displayXml)
        {
            DisplayZoom XDisplayZoom = new DisplayZoom()
            {
                channel = 0,
                CtrlHandle = (int)CtrlHandle,
                deviceid = this.IPC.GUID,
                display = displayXml,

            };

            ErrorCode ec = IPCSDK.DisplayZoom(XDisplayZoom);
            if (ec != ErrorCode.Succeed)
            {
                SetTitle(LangMng.StrDictPublic["msgVideoRequestFailed"], Color.Red);
                return 0;
            }

            return (int)ec;
        }

        /// <summary>
        /// pnlVideo sits 1 pixel inside pnlBody on every side, so this background color shows as a
        /// 1-pixel frame around the video.
        /// </summary>
        public void SetStyle(bool isSelected)
        {
            if (isSelected)
            {
                pnlBody.BackColor = Color.Lime;
            }
            else
            {
                pnlBody.BackColor = Color.FromArgb(78, 86, 105);
            }

        }

        /// <summary>
        /// Red is used for failure messages and silver for normal titles.
        /// </summary>
        public void SetTitle(string title, Color clr)
        {
            lblTitle.Text = title;
            lblTitle.ForeColor = clr;
        }

        public void SetTitleVisible(bool isVisible)
        {
            lblTitle.Visible = isVisible;
        }

        #endregion

        #region 窗口放大功能
        /// <summary>
        /// Current zoom step, from 0 (full frame) to 6. Each step shrinks the visible span by 4 of
        /// 32 grid cells.
        /// </summary>
        private int ZoomLevel = 0;

        /// <summary>
        /// Each click moves one step deeper. At step 6 no case matches, the rectangle stays null
        /// and nothing is sent. The zoom-out button is enabled first so the user can always go
        /// back.
        /// </summary>
        private void btnZoomin_Click(object sender, System.EventArgs e)
        {
            DisplayZoomDisplay DisplayZoomDisplayX = null;
            btnZoomOut.Enabled = true;
            double Size = 32.0;
            // The frame is a 1000x1000 grid split into 32 cells of 31.25 units, the same 0–1000
            // range the full-view case in btnZoomOut_Click uses.
            double ZoomCellSize = 1000.0 / Size;
            double Level = 0.0;
            double ZoomLevel1 = 4;
            switch (ZoomLevel)
            {
                case 0:
                    // From step 0 the visible span becomes 32-4=28 cells. GetZoom centers that as
                    // left=top=62 and right=bottom=937.
                    Level = Size - ZoomLevel1;
                    DisplayZoomDisplayX = GetZoom(Size, ZoomCellSize, Level);
                    ZoomLevel = 1;
                    break;
                case 1:
                    Level = Size - ZoomLevel1 * 2;
                    DisplayZoomDisplayX = GetZoom(Size, ZoomCellSize, Level);
                    ZoomLevel = 2;
                    break;
                case 2:
                    Level = Size - ZoomLevel1 * 3;
                    DisplayZoomDisplayX = GetZoom(Size, ZoomCellSize, Level);
                    ZoomLevel = 3;
                    break;
                case 3:
                    Level = Size - ZoomLevel1 * 4;
                    DisplayZoomDisplayX = GetZoom(Size, ZoomCellSize, Level);
                    ZoomLevel = 4;
                    break;
                case 4:
                    Level = Size - ZoomLevel1 * 5;
                    DisplayZoomDisplayX = GetZoom(Size, ZoomCellSize, Level);
                    ZoomLevel = 5;
                    break;
                case 5:
                    Level = Size - ZoomLevel1 * 6;
                    DisplayZoomDisplayX = GetZoom(Size, ZoomCellSize, Level);
                    ZoomLevel = 6;
                    break;
            }
            // The panel size goes with the rectangle so the SDK can map grid units onto the real
            // pixels.
            if (DisplayZoomDisplayX != null)
            {
                DisplayZoomDisplayX.Width = this.pnlVideo.Size.Width;
                DisplayZoomDisplayX.Height = this.pnlVideo.Size.Height;
                DisplayZoom(DisplayZoomDisplayX);
            }
        }

        /// <summary>
        /// Steps back one level. Steps 5 and 6 both return to 4. Step 0 falls to the default case,
        /// which sends the full 0–1000 frame again.
        /// </summary>
        private void btnZoomOut_Click(object sender, System.EventArgs e)
        {
            DisplayZoomDisplay DisplayZoomDisplayX = null;
            double Size = 32.0;
            double ZoomCellSize = 1000.0 / Size;
            double Level = 0.0;
            double ZoomLevel1 = 4;
            switch (ZoomLevel)
            {
                case 5:
                case 6:
                    Level = Size - ZoomLevel1 * 4;
                    DisplayZoomDisplayX = GetZoom(Size, ZoomCellSize, Level);
                    ZoomLevel = 4;
                    this.btnZoomin.Enabled = true;
                    break;
                case 4:
                    Level = Size - ZoomLevel1 * 3;
                    DisplayZoomDisplayX = GetZoom(Size, ZoomCellSize, Level);
                    ZoomLevel = 3;
                    break;
                case 3:
                    Level = Size - ZoomLevel1 * 2;
                    DisplayZoomDisplayX = GetZoom(Size, ZoomCellSize, Level);
                    ZoomLevel = 2;
                    break;
                case 2:
                    Level = Size - ZoomLevel1 * 1;
                    DisplayZoomDisplayX = GetZoom(Size, ZoomCellSize, Level);
                    ZoomLevel = 1;
                    break;
                case 1:
                    // At Level 32 GetZoom gives left=0 and right=(int)(31.25*32)=1000, which is
                    // the same full frame as the default case.
                    Level = Size - ZoomLevel1 * 0;
                    DisplayZoomDisplayX = GetZoom(Size, ZoomCellSize, Level);
                    ZoomLevel = 0;
                    break;
                default:
                    DisplayZoomDisplayX = new DisplayZoomDisplay();
                    DisplayZoomDisplayX.top = 0;
                    DisplayZoomDisplayX.left = 0;
                    DisplayZoomDisplayX.right = 1000;
                    DisplayZoomDisplayX.bottom = 1000;
                    break;
            }
            DisplayZoomDisplayX.Width = this.pnlVideo.Size.Width;
            DisplayZoomDisplayX.Height = this.pnlVideo.Size.Height;
            DisplayZoom(DisplayZoomDisplayX);
        }

        /// <summary>
        /// Centers a square of Level cells in a size-cell grid: the margin is half the leftover
        /// cells. For Level 8 that is (int)(31.25*12)=375, and right=(int)(31.25*8)+375=625. Values
        /// are truncated to int.
        /// </summary>
        private DisplayZoomDisplay GetZoom(double size, double ZoomCellSize, double Level)
        {
            int left = 0;
            int top = 0;
            int right = 0;
            int bottom = 0;
            left = (int)(ZoomCellSize * ((size - Level) / 2));
            top = (int)(ZoomCellSize * ((size - Level) / 2));
            right = (int)(ZoomCellSize * (Level)) + left;
            bottom = (int)(ZoomCellSize * (Level)) + top;
            return new DisplayZoomDisplay() { left = left, top = top, right = right, bottom = bottom };
        }

        #endregion
    }
}
