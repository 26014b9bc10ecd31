/*
 * Lays out a pool of UCVideoCell controls inside pnlVideoContainer from a grid layout loaded from
 * XML, tracks the selected cell, and routes toolbar and context-menu commands (snapshot, record,
 * sound, talk, close, full screen, stream switch) to that cell. WindowSplit is the centre: it
 * reuses or creates cells in _cells, sizes them to the grid and its merged blocks, and sets
 * _curWinCount, the number of cells shown, which SelectCell(int), GetFreeCell and
 * StartRealVideo(int, IPC) honour. _isMaxCell and _maxCellIndex record one cell enlarged over the
 * whole panel, and the Resize handler and StartRealVideo respect that state. Most handlers act on
 * _cellSelected, so they rely on a split having selected a cell first.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using IPCCommon.CoreObj;
using System.IO;
using IPCDriver.Xml;
using System.ComponentModel;
using IPCCommon.Localization;

namespace IPCCommon
{
    public partial class UCVideoPanel : IPCUC
    {
        /// <summary>
        /// Pool of cells that only grows: WindowSplit appends a cell when a layout needs more than
        /// exist and never removes one, so cells past _curWinCount stay in the list while detached
        /// from the panel. Each new cell's ID is set to _cells.Count before it is added, so ID
        /// equals its index unless the list is replaced through Cells.
        /// </summary>
        private List<UCVideoCell> _cells = new List<UCVideoCell>();
        /// <summary>
        /// Null until the first WindowSplit selects cell 0; handlers such as menuVideo_Opening,
        /// Lang_Changing and the talk handlers read it directly and so expect a split to have run.
        /// </summary>
        private UCVideoCell _cellSelected;

        /// <summary>
        /// Path of the layout XML last picked from the split button or the window menu; the
        /// property setter only stores the string and applies nothing.
        /// </summary>
        private string _curWinConfigFile = "";
        /// <summary>
        /// Kept so cells created by later splits get the same title visibility that chkbHideTitle
        /// already gave the existing cells.
        /// </summary>
        private bool _cellTitleVisible = true;
        /// <summary>
        /// True while one cell covers the whole panel; _maxCellIndex is that cell's index in
        /// _cells, reused by the Resize handler to keep it enlarged.
        /// </summary>
        private bool _isMaxCell;
        private int _maxCellIndex;

        /// <summary>
        /// Count of cells placed by the last WindowSplit; indexes 0 to _curWinCount - 1 are the
        /// visible ones. A merged block counts once, so a 3x3 grid with one 2x2 block gives 9 - 4 +
        /// 1 = 6.
        /// </summary>
        private int _curWinCount;
        private bool _isFullScr;
        private bool _isReplayMode;

        /// <summary>
        /// Layout applied by the last split; Resize and CancelMaxCell split again with it. It is
        /// null before the first split, which WindowSplit treats as a single 1x1 cell.
        /// </summary>
        WinConfig.WinConfig _winConfig;
        /// <summary>
        /// Form returned by StaticRes.UCCtrlFullScreen; FullScrExit closes it to leave full screen.
        /// </summary>
        private Form _frmFloat;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UCVideoPanel()
        {
            // Must run first, because the lines below assign images to controls it creates.
            this.InitializeComponent();

            //初始化工具栏
            this.replayProgress.Value = 0;
            // Clears the designer's placeholder "50%" text and value so the bar starts empty.
            this.replayProgress.Text = "";
            // Resource images and Init run only outside design mode, because Init scans files
            // under StaticRes.AppPath.
            if (!this.DesignMode)
            {
                //1.7.2.0 add
                btnAudioTalk.Image = Res.GetImage(ImageName.talk);
                btnDivWindows.Image = Res.GetImage(ImageName.windows);
                btniCapture.Image = Res.GetImage(ImageName.capture);

                btniClose.Image = Res.GetImage(ImageName.ipcClose24);
                btniCloseAll.Image = Res.GetImage(ImageName.ipcCloseAll32);
                btniFullScr.Image = Res.GetImage(ImageName.fullScreen);
                btniOpenPictureFolder.Image = Res.GetImage(ImageName.folder);
                btniOpenRecordFolder.Image = Res.GetImage(ImageName.folder);

                btniRecord.Image = Res.GetImage(ImageName.record);
                btniSound.Image = Res.GetImage(ImageName.sound);
                //1.1.1.0 add
                Init();
            }
        }

        #region 事件定义
        /// <summary>
        /// 通道被选中时发生请求
        /// </summary>
        [Category("事件"), Description("通道被选中时发生请求")]
        public event CellSelectedChangedEventHandler CellSelectedChanged;
        /// <summary>
        /// 返回单个设备
        /// </summary>
        public delegate void CellSelectedChangedEventHandler(UCVideoCell cell);

        /// <summary>
        /// 打开参数设置页面
        /// </summary>
        [Category("事件"), Description("请求打开设备设置页面")]
        public event DVoidIPCEventHandler OpenIPCSettingPageRequesting;
        #endregion

        #region 属性定义
        /// <summary>
        /// 获取视频通道
        /// </summary>
        [Category("数据"), Description("获取视频通道")]
        public List<UCVideoCell> Cells
        {
            // The setter swaps the pool without touching pnlVideoContainer or _curWinCount; the
            // next WindowSplit builds on the new list.
            get { return _cells; }
            set { this._cells = value; }
        }

        /// <summary>
        /// 获取选中通道
        /// </summary>
        [Category("数据"), Description("获取当前选中通道")]
        public UCVideoCell CellSelected
        {
            // Read-only so selection changes go through SelectCell, which keeps cell styles and
            // CellSelectedChanged in step.
            get { return _cellSelected; }
        }

        /// <summary>
        /// 获取是否全屏
        /// </summary>
        [Category("数据"), Description("获取通道是否全屏")]
        public bool IsFullScr
        {
            get { return _isFullScr; }
        }

        /// <summary>
        /// 在回放模式下或实时预览下
        /// </summary>
        [Category("数据"), Description("在回放模式下或实时预览下")]
        public bool IsReplayMode
        {
            // Setting this only shows or hides replayProgress; no cell state changes.
            get { return _isReplayMode; }
            set
            {
                _isReplayMode = value;
                //获取是否是回放模式
                this.replayProgress.Visible = value;
            }
        }

        /// <summary>
        /// 获取或设置当前配置
        /// </summary>
        [Category("数据"), Description("当前窗口配置文件")]
        public string CurWinConfigFile
        {
            get { return _curWinConfigFile; }
            set { _curWinConfigFile = value; }
        }
        #endregion

        #region override

        /// <summary>
        /// Runs the base handler, then relabels every toolbar item and context-menu item whose Name
        /// is a key of StrDict; items without a key keep their current text. Toolbar items get both
        /// Text and Tooltip, menu items only Text.
        /// </summary>
        protected override void Lang_Changing(object sender, EventArgs arg)
        {
            base.Lang_Changing(sender, arg);

            foreach (BaseItem b in this.metroToolbar1.Items)
            {
                if (StrDict.ContainsKey(b.Name))
                {
                    b.Text = b.Tooltip = StrDict[b.Name];
                }
            }
            // The sound and record captions follow the selected cell's current state rather than a
            // fixed key, so this step needs _cellSelected to be set.
            btniSound.Text = this._cellSelected.Sounded ? StrDict["strCloseSound"] : StrDict["strOpenSound"];
            // Both folder sub-buttons share one public caption, and the record caption switches to
            // the public stop string while the cell is recording.
            this.btniOpenPictureFolder.Text = btniOpenRecordFolder.Text = IPCCommon.Localization.LangMng.StrDictPublic["strFolder"];            
            this.btniRecord.Text = this._cellSelected.Recording ? IPCCommon.Localization.LangMng.StrDictPublic["strStop"] : StrDict[btniRecord.Name];
            this.btnDivWindows.Text = StrDict[btnDivWindows.Name];
            // Refresh redraws the toolbar so the new captions show at once.
            this.metroToolbar1.Refresh();

            #region menuVideo 菜单
            foreach (ToolStripItem i in this.menuVideo.Items)
            {
                if (StrDict.ContainsKey(i.Name))
                {
                    i.Text = StrDict[i.Name];
                }
            }
            this.btnAudioTalk.Text = IPCCommon.Localization.LangMng.StrDictPublic["strTalk"];
            #endregion
        }

        #endregion

        #region 方法定义
        /// <summary>
        /// 设置权限
        /// </summary>
        public void SetRight()
        {
            //用户权限
            if (RuntimeRes.CurUser.UserType == 1 || RuntimeRes.CurUser.UserType == 2)
            {
                // User types 1 and 2 disable the whole context menu; any other type leaves Enabled
                // as it was, so this never re-enables it. cell_RClickVideo later sets Enabled
                // again from the clicked cell's IPC.
                this.menuVideo.Enabled = false;
            }
        }

        #region 初始化方法

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Each PNG in res\winconfig becomes a sub-button of btnDivWindows whose Tag is the
            // same path with ".png" replaced by ".xml", so "4.png" is paired with "4.xml" for
            // btni_Click to load.
            DirectoryInfo di = new DirectoryInfo(StaticRes.AppPath + @"\res\winconfig");
            FileInfo[] fs = di.GetFiles("*.png");
            for (int i = 0; i < fs.Length; i++)
            {
                // i from 0 to size
                ButtonItem btn = new ButtonItem();
                btn.Image = Image.FromFile(fs[i].FullName);
                btn.Tag = fs[i].FullName.Replace(".png", ".xml");
                btn.Click += new EventHandler(btni_Click);

                this.btnDivWindows.SubItems.Add(btn);
            }

            //1.3.1.0 ADD窗口功能,从20120416开始 v1.8.2.6
            for (int i = 1; i <= 64; i++)
            {
                if (i == 1 || i == 4 || i == 6 || i == 7 || i == 8 || i == 9 || i == 10 || i == 13 || i == 16 || i == 25 || i == 36 || i == 49 || i == 64)
                {
                    ToolStripMenuItem mi = new ToolStripMenuItem(i.ToString());
                    mi.Click += new EventHandler(menuiWindowsItem_Click);
                    this.menuiWindows.DropDownItems.Add(mi);
                    string file = StaticRes.AppPath + @"\res\winconfig\" + i.ToString() + ".xml";
                    mi.Enabled = File.Exists(file);
                    mi.Tag = file;
                }
            }
        }

        /// <summary>
        /// Loads the layout named by the entry's Tag, records that path as the current
        /// configuration, and splits with it; Load's return value replaces cfg, and a null result
        /// makes WindowSplit fall back to 1x1.
        /// </summary>
        private void menuiWindowsItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            WinConfig.WinConfig cfg = new WinConfig.WinConfig();
            cfg = cfg.Load(mi.Tag.ToString());

            this._curWinConfigFile = mi.Tag.ToString();
            this.WindowSplit(cfg);
        }

        /// <summary>
        /// Same steps as the window-menu handler, for the sub-buttons Init adds to btnDivWindows.
        /// </summary>
        private void btni_Click(object sender, EventArgs e)
        {
            ButtonItem btn = (ButtonItem)sender;
            WinConfig.WinConfig cfg = new WinConfig.WinConfig();
            cfg = cfg.Load(btn.Tag.ToString());

            this._curWinConfigFile = btn.Tag.ToString();
            this.WindowSplit(cfg);
        }

        /// <summary>
        /// 按窗口配置分割视频区域
        /// </summary>
        /// <param name="cfg">窗口配置，为空时按单窗口处理</param>
        public void WindowSplit(WinConfig.WinConfig cfg)
        {
            // A null layout gives one cell filling the panel; this also covers the first Resize
            // before any layout has been chosen.
            if (cfg == null)
            {
                cfg = new WinConfig.WinConfig();
                cfg.Row = 1;
                cfg.Col = 1;
            }
            _winConfig = cfg;

            // Clear only detaches the cells from the panel; they stay in _cells and the loop
            // re-adds the ones this layout needs.
            this.pnlVideoContainer.SuspendLayout();
            this.pnlVideoContainer.Controls.Clear();

            // Integer division leaves leftover pixels at the right and bottom: width 820 with Col
            // 3 gives unitWidth 273 and cells covering 819 pixels. A Row or Col of 0 throws
            // DivideByZeroException here.
            int unitWidth = pnlVideoContainer.Width / cfg.Col;
            int unitHeight = pnlVideoContainer.Height / cfg.Row;
            _curWinCount = 0;

            // Cells are assigned in row-major order, so a cell's index follows the reading order
            // of the grid positions where cells are placed.
            for (int row = 0; row < cfg.Row; row++)
            {
                for (int col = 0; col < cfg.Col; col++)
                {
                    //查找包含当前格的合并块
                    WinConfig.WinBlock block = null;
                    // Finds the first block whose Items contain this grid position, with X as
                    // column and Y as row; the outer loop stops once one is found.
                    for (int n = 0; n < cfg.Blocks.Count && block == null; n++)
                    {
                        for (int p = 0; p < cfg.Blocks[n].Items.Count; p++)
                        {
                            if (cfg.Blocks[n].Items[p].X == col && cfg.Blocks[n].Items[p].Y == row)
                            {
                                block = cfg.Blocks[n];
                                break;
                            }
                        }
                    }

                    //窗口不够时新建
                    if (_curWinCount > _cells.Count - 1)
                    {
                        UCVideoCell newCell = new UCVideoCell();
                        newCell.RequestStartRealVideo += new UCVideoCell.RequestStartRealVideoEventHandler(cell_RequestStartRealVideo);
                        newCell.RequestStopRecord += new EventHandler(cell_RequestStopRecord);
                        newCell.ID = _cells.Count;
                        newCell.ClickVideo += new EventHandler(cell_ClickVideo);
                        newCell.RClickVideo += new EventHandler(cell_RClickVideo);
                        newCell.DblClickVideo += new EventHandler(cell_DblClickVideo);
                        newCell.SetTitle("", Color.Silver);
                        newCell.SetTitleVisible(_cellTitleVisible);
                        _cells.Add(newCell);
                    }

                    int colSpan;
                    int rowSpan;
                    // A position outside any block gets a 1x1 cell; a block's first item places
                    // one cell spanning to its last item; any other block position is skipped
                    // without using a cell.
                    if (block == null)
                    {
                        colSpan = 1;
                        rowSpan = 1;
                    }
                    else if (col == block.Items[0].X && row == block.Items[0].Y)
                    {
                        //合并块只在左上角放置一个窗口
                        Point last = block.Items[block.Items.Count - 1];
                        // Spans assume Items[0] is the top-left and the last item the bottom-right
                        // corner: items (1,0),(2,0),(1,1),(2,1) give colSpan 2 - 1 + 1 = 2 and
                        // rowSpan 2.
                        colSpan = last.X - block.Items[0].X + 1;
                        rowSpan = last.Y - block.Items[0].Y + 1;
                    }
                    else
                    {
                        // Skipping leaves _curWinCount unchanged, so the cell at this index goes
                        // to the next position that is placed.
                        continue;
                    }

                    // On an 820x253 panel split 3x3, unitWidth is 273 and unitHeight 84, so a 2x2
                    // block at column 1, row 0 sits at (273, 0) with size 546x168. CellLocation
                    // keeps the grid coordinates, not pixels.
                    UCVideoCell cell = _cells[_curWinCount];
                    cell.Width = unitWidth * colSpan;
                    cell.Height = unitHeight * rowSpan;
                    cell.Location = new Point(col * unitWidth, row * unitHeight);
                    cell.CellLocation = new Point(col, row);
                    cell.BringToFront();
                    this.pnlVideoContainer.Controls.Add(cell);
                    _curWinCount++;
                }
            }

            // The first cell is selected when nothing is selected yet or the selected cell is no
            // longer shown, so an earlier selection survives a re-split only while it stays on screen.
            if (_cellSelected == null || _cellSelected.ID > _curWinCount - 1)
            {
                SelectCell(0);
            }
            // Layout resumes only after all cells are placed and the selection is settled, so the
            // panel lays out once.
            this.pnlVideoContainer.ResumeLayout();
        }
        #endregion

        /// <summary>
        /// A cell's stop-record request is answered by telling that same cell to stop recording,
        /// with an empty description.
        /// </summary>
        private void cell_RequestStopRecord(object sender, EventArgs e)
        {
            UCVideoCell cell = (UCVideoCell)sender;
            string desc = "";
            cell.LocalRecordControl(false, desc);
        }
        /// <summary>
        /// Forwards a cell's own start request to the cell-and-IPC overload, so the given cell is
        /// used without the free-cell search.
        /// </summary>
        private void cell_RequestStartRealVideo(UCVideoCell cell, IPC ipc)
        {
            this.StartRealVideo(cell, ipc);
        }

        /// <summary>
        /// Double-click toggles between the enlarged view of this cell and the grid; the cell is
        /// selected first, so the enlarged cell is always the selected one.
        /// </summary>
        void cell_DblClickVideo(object sender, EventArgs e)
        {
            UCVideoCell cell = (UCVideoCell)sender;
            SelectCell(cell);
            if (_isMaxCell)
            {
                this.CancelMaxCell();
            }
            else
            {
                this.MaxCell(cell.ID);
            }
        }

        /// <summary>
        /// Selects the cell and shows the menu at the cursor, then sets Enabled from the cell's IPC
        /// user type: 0 enables, 1 and 2 disable. Other values, or a cell without an IPC, leave
        /// Enabled as it was.
        /// </summary>
        void cell_RClickVideo(object sender, EventArgs e)
        {
            UCVideoCell cell = (UCVideoCell)sender;
            SelectCell(cell);
            this.menuVideo.Show(MousePosition);

            if (cell.IPC != null)
            {
                int userType = cell.IPC.UserType;
                switch (userType)
                {
                    case 0:
                        this.menuVideo.Enabled = true;
                        break;
                    case 1: //监控用户
                        this.menuVideo.Enabled = false;
                        break;
                    case 2: //巡检用户
                        this.menuVideo.Enabled = false;
                        break;
                }
            }
        }

        void cell_ClickVideo(object sender, EventArgs e)
        {
            UCVideoCell cell = (UCVideoCell)sender;
            SelectCell(cell);
        }

        /// <summary>
        /// While a cell is enlarged only that cell is stretched to the new panel size; the grid is
        /// rebuilt from _winConfig when CancelMaxCell runs.
        /// </summary>
        private void pnlVideoContainer_Resize(object sender, EventArgs e)
        {
            if (!_isMaxCell)
            {
                this.WindowSplit(_winConfig);
            }
            else
            {
                this.MaxCell(_maxCellIndex);
            }
        }

        #region 初始化相关

        private void InitUI()
        {
            //什么也不做
        }
        #endregion

        #region 子窗口控制相关

        /// <summary>
        /// Stretches one cell over the panel and brings it to front; the other cells stay in the
        /// panel underneath it. The index is not range-checked and the selection is not changed.
        /// </summary>
        private void MaxCell(int index)
        {
            _cells[index].Location = new System.Drawing.Point(0, 0);
            _cells[index].Width = pnlVideoContainer.Width;
            _cells[index].Height = pnlVideoContainer.Height;
            _cells[index].BringToFront();
            _maxCellIndex = index;

            this._isMaxCell = true;
        }

        /// <summary>
        /// Restores every cell's grid size by splitting again with the stored layout, then clears
        /// the enlarged flag.
        /// </summary>
        private void CancelMaxCell()
        {
            this.WindowSplit(_winConfig);
            this._isMaxCell = false;
        }

        #endregion

        #region 选中相关

        /// <summary>
        /// When called off the UI thread, as bw_DoWork does, the call is marshalled with Invoke,
        /// which blocks the caller until it completes. A snapshot is taken only while the selected
        /// cell is in some play mode.
        /// </summary>
        private void SnapOnCellSelected()
        {
            if (this.InvokeRequired)
            {
                MethodInvoker mi = new MethodInvoker(this.SnapOnCellSelected);
                this.Invoke(mi);
                return;
            }

            if (_cellSelected != null && _cellSelected.CurMode != PlayerMode.None)
            {
                _cellSelected.Capture();
            }
        }


        /// <summary>
        /// Indexes outside the visible cells, or past the pool, are ignored, so hidden pooled cells
        /// cannot be selected this way.
        /// </summary>
        public void SelectCell(int index)
        {
            if (index < 0 || index > _curWinCount - 1 || index > _cells.Count - 1)
            {
                return;
            }

            SelectCell(_cells[index]);
        }

        /// <summary>
        /// The new cell is styled as selected even if it is already selected; the previous cell is
        /// unstyled and CellSelectedChanged fires only on a real change, after _cellSelected is
        /// updated so handlers see the new cell.
        /// </summary>
        public void SelectCell(UCVideoCell cell)
        {
            cell.SetStyle(true);
            if (cell != this.CellSelected)
            {
                if (this.CellSelected != null)
                {
                    this.CellSelected.SetStyle(false);
                }

                _cellSelected = cell;
                //触发时间

                if (CellSelectedChanged != null)
                {
                    CellSelectedChanged(cell);
                }
            }
        }
        #endregion

        #region 全屏控制
        public void FullScr()
        {
            // The returned form is kept so FullScrExit can close it. The toolbar is hidden and
            // every cell is flagged as full screen, including pooled cells that are not shown.
            _frmFloat = StaticRes.UCCtrlFullScreen(this);
            _isFullScr = true;

            // The menu entry, button text and tooltip all switch to the exit caption, so both
            // toggles read as "exit" while in full screen.
            menuiFullScr.Text = btniFullScr.Text = btniFullScr.Tooltip = StrDict["strExitFullScr"];
            this.metroToolbar1.Refresh();

            //全屏时隐藏工具栏
            this.SetToolBarVisible(false);

            for (int i = 0; i < _cells.Count; i++)
            {
                _cells[i].IsFullScr = true;
            }
        }

        /// <summary>
        /// Closes the float form if one exists, restores the captions from the StrDict keys equal
        /// to the control names, shows the toolbar and clears the flag on every pooled cell.
        /// </summary>
        public void FullScrExit()
        {
            //隐藏当前窗体
            if (_frmFloat != null)
            {
                _frmFloat.Close();
            }

            _isFullScr = false;
            btniFullScr.Text = btniFullScr.Tooltip = StrDict[btniFullScr.Name];
            menuiFullScr.Text = StrDict[menuiFullScr.Name];
            //退出全屏时显示工具栏
            this.SetToolBarVisible(true);
            this.metroToolbar1.Refresh();
            for (int i = 0; i < _cells.Count; i++)
            {
                _cells[i].IsFullScr = false;
            }
        }
        #endregion

        #region 设置文本是否可见
        /// <summary>
        /// 设置文本是否可见
        /// </summary>
        /// <param name="visible"></param>
        public void SetBtnTextVisible(bool visible)
        {
            // Switches the main toolbar buttons between image with text and the library's default
            // style; btnDivWindows and the checkbox are not changed.
            if (visible)
            {
                btniCapture.ButtonStyle = eButtonStyle.ImageAndText;
                btniClose.ButtonStyle = eButtonStyle.ImageAndText;
                btniCloseAll.ButtonStyle = eButtonStyle.ImageAndText;
                btniFullScr.ButtonStyle = eButtonStyle.ImageAndText;
                btniRecord.ButtonStyle = eButtonStyle.ImageAndText;
                btniSound.ButtonStyle = eButtonStyle.ImageAndText;

                btnAudioTalk.ButtonStyle = eButtonStyle.ImageAndText;
            }
            else
            {
                btniCapture.ButtonStyle = eButtonStyle.Default;
                btniClose.ButtonStyle = eButtonStyle.Default;
                btniCloseAll.ButtonStyle = eButtonStyle.Default;
                btniFullScr.ButtonStyle = eButtonStyle.Default;
                btniRecord.ButtonStyle = eButtonStyle.Default;
                btniSound.ButtonStyle = eButtonStyle.Default;
                //1.7.2.2
                btnAudioTalk.ButtonStyle = eButtonStyle.Default;
            }
        }
        #endregion

        #region  menu设置

        /// <summary>
        /// Shows menu entries by the selected cell's mode: None shows only close-all, RealVideo
        /// shows all, RemoteReplay hides close-all, talk, listening and the stream entries,
        /// PlayFile shows only close. It reads _cellSelected without a null check, and in RealVideo
        /// also its IPC.
        /// </summary>
        private void menuVideo_Opening(object sender, CancelEventArgs e)
        {
            //控制变灰，只有实时预览和视频回放能点
            //选中的区间正在预览真实视频
            PlayerMode pm = _cellSelected.CurMode;
            switch (pm)
            {
                case PlayerMode.None:
                    foreach (ToolStripItem i in menuVideo.Items)
                    {
                        i.Visible = false;
                    }
                    menuiCloseAll.Visible = true;
                    break;
                case PlayerMode.RealVideo:
                    foreach (ToolStripItem i in menuVideo.Items)
                    {
                        i.Visible = true;
                    }
                    // streamModel 0 is the master stream here, matching menuiMasterStream_Click,
                    // which sets 0; the entry for the active stream is checked and disabled,
                    // leaving only the other one clickable.
                    if (this.CellSelected.IPC.streamModel == 0)
                    {
                        menuiMasterStream.Enabled = false;
                        menuiMasterStream.Checked = true;
                        menuiSubStream.Enabled = true;
                        menuiSubStream.Checked = false;
                    }
                    else
                    {
                        menuiMasterStream.Enabled = true;
                        menuiMasterStream.Checked = false;
                        menuiSubStream.Enabled = false;
                        menuiSubStream.Checked = true;
                    }
                    break;
                case PlayerMode.RemoteReplay:
                    foreach (ToolStripItem i in menuVideo.Items)
                    {
                        i.Visible = true;
                    }
                    menuiCloseAll.Visible = false;
                    menuiTalk.Visible = false;
                    menuiListening.Visible = false;//远程回放没有声音
                    menuiMasterStream.Visible = false;//远程回放没有码流功能
                    menuiSubStream.Visible = false;
                    break;
                case PlayerMode.PlayFile:
                    foreach (ToolStripItem i in menuVideo.Items)
                    {
                        i.Visible = false;
                    }

                    menuiClose.Visible = true;
                    break;
            }

            // Forced visible in every mode because the branches above may have hidden them.
            menuiWindows.Visible = true;
            menuiFullScr.Visible = true;

            //根据状态标记菜单
            menuiTalk.Checked = (_cellSelected.IPC != null && _cellSelected.IPC.Talking);
            menuiRecord.Text = _cellSelected.Recording ? StrDict["strStopRecord"] : StrDict["strStartRecord"];
            menuiListening.Checked = _cellSelected.Sounded;
        }
        /// <summary>
        /// Toggles on _isFullScr, the same way as the toolbar button.
        /// </summary>
        private void menuiFullScr_Click(object sender, EventArgs e)
        {
            if (_isFullScr)
            {
                FullScrExit();
            }
            else
            {
                FullScr();
            }
        }
        /// <summary>
        /// Stops only the selected cell.
        /// </summary>
        private void menuiClose_Click(object sender, EventArgs e)
        {
            this._cellSelected.StopPlay();
        }
        private void menuiCloseAll_Click(object sender, EventArgs e)
        {
            this.StopAll();
        }
        /// <summary>
        /// Requests the opposite of the IPC's current Talking state; if TalkControl returns false
        /// the same failure message is shown whether starting or stopping was asked.
        /// </summary>
        private void menuiTalk_Click(object sender, EventArgs e)
        {
            if (this._cellSelected.IPC == null)
            {
                return;
            }
            if (!this._cellSelected.TalkControl(!this._cellSelected.IPC.Talking))
            {
                StaticRes.PrintMsg(this, IPCCommon.Localization.LangMng.StrDictPublic["msgStartTalkFailed"], false);
            }
        }
        private void menuiSnap_Click(object sender, EventArgs e)
        {
            this.SnapOnCellSelected();
        }
        /// <summary>
        /// Both snapshot entries are disabled while the worker runs, so a second burst cannot
        /// start; the worker takes 10 snapshots one second apart, about 10 seconds in all.
        /// </summary>
        private void menuiSnapMulti_Click(object sender, EventArgs e)
        {
            menuiSnap.Enabled = false;
            menuiSnapMulti.Enabled = false;

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += bw_DoWork;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            bw.RunWorkerAsync();

        }
        /// <summary>
        /// Started from the UI thread, BackgroundWorker raises this on that thread, so the menu
        /// items can be re-enabled directly.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            menuiSnap.Enabled = true;
            menuiSnapMulti.Enabled = true;
        }
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each call hops to the UI thread through Invoke, while the one-second sleep stays on
            // the worker thread.
            for (int i = 0; i < 10; i++)
            {
                this.SnapOnCellSelected();
                System.Threading.Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Toggles recording on the selected cell; does nothing when no cell is selected.
        /// </summary>
        private void menuiRecord_Click(object sender, EventArgs e)
        {
            if (this._cellSelected != null)
            {
                this.LocalRecord(!this._cellSelected.Recording);
            }
        }

        /// <summary>
        /// Same toggle as the toolbar sound button: the button's image and text change only when
        /// SoundControl reports success. The menu's check mark is refreshed on the next opening.
        /// </summary>
        private void menuiListening_Click(object sender, EventArgs e)
        {
            if (this._cellSelected == null)
            {
                return;
            }
            if (this._cellSelected.Sounded)
            {
                //关闭声音
                if (this._cellSelected.SoundControl(false))
                {
                    this.btniSound.Image = global::IPCCommon.Properties.Resources.soundDis;
                    btniSound.Text = StrDict["strOpenSound"];
                }
            }
            else
            {
                //打开声音
                if (this._cellSelected.SoundControl(true))
                {
                    this.btniSound.Image = global::IPCCommon.Properties.Resources.sound;
                    btniSound.Text = StrDict["strCloseSound"];
                }
            }
        }
        /// <summary>
        /// The settings request is raised only when someone subscribes and the selected cell has an
        /// IPC, and it passes that IPC.
        /// </summary>
        private void menuiIPCSetting_Click(object sender, EventArgs e)
        {
            if (OpenIPCSettingPageRequesting != null && _cellSelected != null && _cellSelected.IPC != null)
            {
                OpenIPCSettingPageRequesting(_cellSelected.IPC);
            }
        }
        #endregion

        #region 工具栏方法
        /// <summary>
        /// Single snapshot of the selected cell, same as the menu entry.
        /// </summary>
        private void btniCapture_Click(object sender, EventArgs e)
        {
          this.SnapOnCellSelected();
        }

        /// <summary>
        /// Stops all pooled cells, same as the menu entry.
        /// </summary>
        private void btniCloseAll_Click(object sender, EventArgs e)
        {
          this.StopAll();
        }

        /// <summary>
        /// Stops the selected cell and then calls UpdateToolBarStatus; does nothing with no
        /// selection.
        /// </summary>
        private void btniClose_Click(object sender, EventArgs e)
        {
            if (this._cellSelected != null)
            {
                this._cellSelected.StopPlay();
                this.UpdateToolBarStatus();
            }
        }

        /// <summary>
        /// Same talk toggle as the menu entry, including the shared failure message.
        /// </summary>
        private void btnAudioTalk_Click(object sender, EventArgs e)
        {
            if (this._cellSelected.IPC == null)
            {
                return;
            }
            if (!this._cellSelected.TalkControl(!this._cellSelected.IPC.Talking))
            {
                StaticRes.PrintMsg(this, IPCCommon.Localization.LangMng.StrDictPublic["msgStartTalkFailed"], false);
            }
        }

        /// <summary>
        /// Opens Explorer with the record folder path as its argument.
        /// </summary>
        private void btniOpenRecordFolder_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("explorer.exe", RuntimeRes.RecordFilesPath);
        }

        /// <summary>
        /// Opens Explorer with the capture folder path as its argument.
        /// </summary>
        private void btniOpenPictureFolder_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("explorer.exe", RuntimeRes.CaptureFilesPath);	
        }

        /// <summary>
        /// Toggles sound on the selected cell; image and caption change only when SoundControl
        /// returns true.
        /// </summary>
        private void btniSound_Click(object sender, EventArgs e)
        {
            if (this._cellSelected == null)
            {
                return;
            }
            if (this._cellSelected.Sounded)
            {
                //关闭声音
                if (this._cellSelected.SoundControl(false))
                {
                    this.btniSound.Image = global::IPCCommon.Properties.Resources.soundDis;
                    btniSound.Text = StrDict["strOpenSound"];
                }
            }
            else
            {
                //打开声音
                if (this._cellSelected.SoundControl(true))
                {
                    this.btniSound.Image = global::IPCCommon.Properties.Resources.sound;
                    btniSound.Text = StrDict["strCloseSound"];
                }
            }
        }

        /// <summary>
        /// Stores the new visibility for cells created by later splits and applies it to every
        /// pooled cell, including ones not shown.
        /// </summary>
        private void chkbHideTitle_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            this._cellTitleVisible = !chkbHideTitle.Checked;
            for (int i = 0; i < _cells.Count; i++)
            {
                _cells[i].SetTitleVisible(!chkbHideTitle.Checked);
            }
        }

        /// <summary>
        /// Toggles on _isFullScr, the same way as the menu entry.
        /// </summary>
        private void btniFullScr_Click(object sender, EventArgs e)
        {
            if (_isFullScr)
            {
                FullScrExit();
            }
            else
            {
                FullScr();
            }
        }

        /// <summary>
        /// Toggles recording on the selected cell, same as the menu entry.
        /// </summary>
        private void btniRecord_Click(object sender, EventArgs e)
        {
            if (this._cellSelected != null)
            {
                this.LocalRecord(!this._cellSelected.Recording);
            }
        }

        /// <summary>
        /// Flips the selected cell's recording state from its current Recording value, passing an
        /// empty description.
        /// </summary>
        private void LocalRecord(bool start)
        {
            if (this._cellSelected != null)
            {
                string desc = "";
                this._cellSelected.LocalRecordControl(!this._cellSelected.Recording, desc);
            }
        }
        #endregion

        /// <summary>
        /// While a cell is enlarged only that cell is considered, returned if idle; otherwise the
        /// first idle visible cell in index order is returned. Null means no idle cell.
        /// </summary>
        public UCVideoCell GetFreeCell()
        {
            if (_isMaxCell)
            {
                if (_cells[_maxCellIndex].CurMode != PlayerMode.None)
                {
                    return null;
                }
                else
                {
                    return _cells[_maxCellIndex];
                }
            }
            else
            {
                for (int i = 0; i < _curWinCount; i++)
                {
                    if (_cells[i].CurMode == PlayerMode.None)
                    {
                        return _cells[i];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 窗口编号可以编辑
        /// </summary>
        /// <param name="editable">是否可编辑</param>
        public void WinNumEditable(bool editable)
        {
            // Shows or hides the split-layout button.
            btnDivWindows.Visible = editable;
        }

        #region add 20121122 工具栏状态同步
        void UpdateToolBarStatus()
        {
        }
        #endregion


        /// <summary>
        /// 开始真实视频预览
        /// </summary>
        /// <param name="ipc">对象</param>
        public bool StartRealVideo(IPC ipc)
        {
            //已在播放时选中其所在窗口
            if (ipc.Playing)
            {
                // A device already playing is not opened twice: its cell is found by reference and
                // selected, after restoring the grid if a different cell is enlarged so it is
                // visible. If no cell holds it, the normal choice below runs.
                UCVideoCell cell = this._cells.Find(c => c.IPC == ipc);
                if (cell != null)
                {
                    //若为最大化窗口，则退出最大化
                    if (_isMaxCell && cell.ID != this._maxCellIndex)
                    {
                        this.CancelMaxCell();
                    }
                    this.SelectCell(cell);
                    return true;
                }
            }

            //获得空闲或当前被选中的窗口
            UCVideoCell cell0 = null;
            //先判断当前选中的窗口是否空闲
            if (_cellSelected != null && _cellSelected.CurMode == PlayerMode.None)
            {
                // Choice order: the selected cell if idle, else the first idle cell from
                // GetFreeCell, else the selected cell even if busy, else _cells[0]. With four
                // windows, selected cell 2 busy and cell 1 idle, cell 1 is used.
                cell0 = _cellSelected; //如果当前窗口空闲 则可以用
            }
            else
            {
                //获得一个空闲窗口
                cell0 = GetFreeCell();
                if (cell0 == null)
                {
                    //若没有空闲窗口，则使用当前选中的窗口（正在播放视频的）
                    if (_cellSelected != null)
                    {
                        cell0 = _cellSelected;
                    }
                    else
                    {
                        // The method returns false only when no cell is found or RealVideoStart
                        // reports failure.
                        cell0 = _cells[0];
                    }
                }
            }

            //在选中窗口中打开视频
            return cell0 != null && cell0.RealVideoStart(ipc);
        }

        /// <summary>
        /// Opens the IPC in the given cell without checking its mode; a null cell is ignored.
        /// </summary>
        public void StartRealVideo(UCVideoCell cell, IPC ipc)
        {
            if (cell != null)
            {
                cell.RealVideoStart(ipc);
            }
        }
        /// <summary>
        /// Only visible cell indexes are accepted; any other index is ignored.
        /// </summary>
        public void StartRealVideo(int cellIndex, IPC ipc)
        {
            if (cellIndex >= 0 && cellIndex < _curWinCount)
            {
                _cells[cellIndex].RealVideoStart(ipc);
            }
        }

        /// <summary>
        /// Finds the first cell holding this exact IPC object and stops it; nothing happens if none
        /// matches.
        /// </summary>
        public void StopRealVideo(IPC ipc)
        {
            UCVideoCell cell = _cells.Find(c => c.IPC == ipc);
            if (cell != null)
            {
                cell.StopPlay();
            }
        }

        /// <summary>
        /// 设置声音工具栏
        /// </summary>
        /// <param name="visible"></param>
        public void SetSoundToolBtnVisible(bool visible)
        {
            // Shows or hides the toolbar sound button.
            btniSound.Visible = visible;
        }

        public void SetToolBarVisible(bool visible)
        {
            // Shows or hides the whole toolbar; FullScr and FullScrExit use this.
            this.metroToolbar1.Visible = visible;
        }

        private void btnDivWindows_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 更新回放进度条
        /// </summary>
        /// <param name="value"></param>
        public void UpdateReplayProgress(int value)
        {
            // A value of 100 or more resets the bar to 0; smaller values, negatives included, are
            // passed to the bar as given.
            if (value >= 100)
            {
                this.replayProgress.Value = 0;
            }
            else
            {
                this.replayProgress.Value = value;
            }
        }

        public void StopPlay(string deviceid)
        {
            // Matches by the device's Entity.Uid rather than by object, so every cell showing that
            // device is stopped, not just the first.
            List<UCVideoCell> foundCells = this._cells.FindAll(c => c.IPC != null && c.IPC.Entity.Uid == deviceid);

            foreach (UCVideoCell cell in foundCells)
            {
                cell.StopPlay();
            }            
        }

        /// <summary>
        /// 停止正在播放的视野
        /// </summary>
        public void StopAll()
        {
            // Covers the whole pool, including cells not shown in the current layout.
            for (int i = 0; i < _cells.Count; i++)
            {
                this._cells[i].StopPlay();
            }

            UpdateToolBarStatus();
        }

        /// <summary>
        /// 根据IPC获取cell下标
        /// </summary>
        /// <param name="ipc"></param>
        /// <returns></returns>
        public int GetCellIndexByIPC(IPC ipc)
        {
            // Returns -2 for a null IPC, -1 when no cell holds it, otherwise the cell's ID, which
            // equals its index in _cells.
            if (ipc == null)
            {
                return -2;
            }
            UCVideoCell c = _cells.Find(cl => cl.IPC == ipc);
            if (c != null)
            {
                return c.ID;
            }
            return -1;
        }

        /// <summary>
        /// Returns null when no cell holds the IPC; a null argument matches the first cell without
        /// an IPC.
        /// </summary>
        public UCVideoCell GetCellByIPC(IPC ipc)
        {
            UCVideoCell c = _cells.Find(cl => cl.IPC == ipc);
            return c;
        }

        /// <summary>
        /// Replay always goes to the selected cell; returns false when none is selected.
        /// </summary>
        public bool StartPlayback(IPC ipc, RecordFile file)
        {
            if (_cellSelected == null) return false;
            return this._cellSelected.ReplayStart(ipc, file);
        }

        private void replayProgress_Click(object sender, EventArgs e)
        {
            this.replayProgress.ItemAtLocation(1, 1);
        }

        /// <summary>
        /// Returns 1 for any argument.
        /// </summary>
        public int DisplayZoom(DisplayZoomDisplay displayXml)
        {
            return 1;
        }
        #endregion

        #region 事件方法

        #region 菜单区方法

        /// <summary>
        /// Acts only on a live cell on a sub stream: it sets the master stream, stops the device,
        /// waits two seconds on the UI thread, then opens it again. If stopping leaves the selected
        /// cell idle, StartRealVideo reuses that cell.
        /// </summary>
        private void menuiMasterStream_Click(object sender, EventArgs e)
        {
            if (this.CellSelected.CurMode == PlayerMode.RealVideo)
            {
                IPC ipc = this.CellSelected.IPC;
                if (ipc.streamModel > 0)
                {
                    ipc.streamModel = 0;
                    this.StopRealVideo(ipc);
                    System.Threading.Thread.Sleep(2000);
                    this.StartRealVideo(ipc);
                }
            }
        }

        /// <summary>
        /// Same switch to the sub stream, restarting at once without the pause.
        /// </summary>
        private void menuiSubStream_Click(object sender, EventArgs e)
        {
            if (this.CellSelected.CurMode == PlayerMode.RealVideo)
            {
                IPC ipc = this.CellSelected.IPC;
                if (ipc.streamModel == 0)
                {
                    ipc.streamModel = 1;
                    this.StopRealVideo(ipc);
                    this.StartRealVideo(ipc);
                }
            }
        }
        #endregion

        private void UCVideoPanel_Load(object sender, EventArgs e)
        {
        }
        #endregion

    }
}
