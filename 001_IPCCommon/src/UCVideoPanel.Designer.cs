namespace IPCCommon
{
    partial class UCVideoPanel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlVideoContainer = new System.Windows.Forms.Panel();
            this.menuVideo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuiClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menuiCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuiWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.menuiFullScr = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuiSnap = new System.Windows.Forms.ToolStripMenuItem();
            this.menuiSnapMulti = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuiRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.menuiListening = new System.Windows.Forms.ToolStripMenuItem();
            this.menuiTalk = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuiMasterStream = new System.Windows.Forms.ToolStripMenuItem();
            this.menuiSubStream = new System.Windows.Forms.ToolStripMenuItem();
            this.menuiIPCSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.metroToolbar1 = new DevComponents.DotNetBar.Metro.MetroToolbar();
            this.btnDivWindows = new DevComponents.DotNetBar.ButtonItem();
            this.btniCapture = new DevComponents.DotNetBar.ButtonItem();
            this.btniOpenPictureFolder = new DevComponents.DotNetBar.ButtonItem();
            this.btniRecord = new DevComponents.DotNetBar.ButtonItem();
            this.btniOpenRecordFolder = new DevComponents.DotNetBar.ButtonItem();
            this.btniSound = new DevComponents.DotNetBar.ButtonItem();
            this.btnAudioTalk = new DevComponents.DotNetBar.ButtonItem();
            this.btniClose = new DevComponents.DotNetBar.ButtonItem();
            this.btniCloseAll = new DevComponents.DotNetBar.ButtonItem();
            this.btniFullScr = new DevComponents.DotNetBar.ButtonItem();
            this.chkbHideTitle = new DevComponents.DotNetBar.CheckBoxItem();
            this.replayProgress = new DevComponents.DotNetBar.ProgressBarItem();
            this.menuVideo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlVideoContainer
            // 
            this.pnlVideoContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVideoContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlVideoContainer.Margin = new System.Windows.Forms.Padding(0);
            this.pnlVideoContainer.Name = "pnlVideoContainer";
            this.pnlVideoContainer.Size = new System.Drawing.Size(820, 253);
            this.pnlVideoContainer.TabIndex = 1;
            this.pnlVideoContainer.Resize += new System.EventHandler(this.pnlVideoContainer_Resize);
            // 
            // menuVideo
            // 
            this.menuVideo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuVideo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuiClose,
            this.menuiCloseAll,
            this.toolStripSeparator1,
            this.menuiWindows,
            this.menuiFullScr,
            this.toolStripSeparator2,
            this.menuiSnap,
            this.menuiSnapMulti,
            this.toolStripSeparator3,
            this.menuiRecord,
            this.menuiListening,
            this.menuiTalk,
            this.toolStripSeparator4,
            this.menuiMasterStream,
            this.menuiSubStream,
            this.menuiIPCSetting});
            this.menuVideo.Name = "menuVideo";
            this.menuVideo.Size = new System.Drawing.Size(147, 292);
            this.menuVideo.Opening += new System.ComponentModel.CancelEventHandler(this.menuVideo_Opening);
            // 
            // menuiClose
            // 
            this.menuiClose.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuiClose.Name = "menuiClose";
            this.menuiClose.Size = new System.Drawing.Size(146, 22);
            this.menuiClose.Text = "关闭";
            this.menuiClose.Click += new System.EventHandler(this.menuiClose_Click);
            // 
            // menuiCloseAll
            // 
            this.menuiCloseAll.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuiCloseAll.Name = "menuiCloseAll";
            this.menuiCloseAll.Size = new System.Drawing.Size(146, 22);
            this.menuiCloseAll.Text = "关闭所有";
            this.menuiCloseAll.Click += new System.EventHandler(this.menuiCloseAll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(143, 6);
            // 
            // menuiWindows
            // 
            this.menuiWindows.Name = "menuiWindows";
            this.menuiWindows.Size = new System.Drawing.Size(146, 22);
            this.menuiWindows.Text = "窗口";
            // 
            // menuiFullScr
            // 
            this.menuiFullScr.Name = "menuiFullScr";
            this.menuiFullScr.Size = new System.Drawing.Size(146, 22);
            this.menuiFullScr.Text = "全屏";
            this.menuiFullScr.Click += new System.EventHandler(this.menuiFullScr_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(143, 6);
            // 
            // menuiSnap
            // 
            this.menuiSnap.Name = "menuiSnap";
            this.menuiSnap.Size = new System.Drawing.Size(146, 22);
            this.menuiSnap.Text = "本地抓拍";
            this.menuiSnap.Click += new System.EventHandler(this.menuiSnap_Click);
            // 
            // menuiSnapMulti
            // 
            this.menuiSnapMulti.Name = "menuiSnapMulti";
            this.menuiSnapMulti.Size = new System.Drawing.Size(146, 22);
            this.menuiSnapMulti.Text = "连续本地抓拍";
            this.menuiSnapMulti.Click += new System.EventHandler(this.menuiSnapMulti_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(143, 6);
            // 
            // menuiRecord
            // 
            this.menuiRecord.Name = "menuiRecord";
            this.menuiRecord.Size = new System.Drawing.Size(146, 22);
            this.menuiRecord.Text = "开始录像";
            this.menuiRecord.Click += new System.EventHandler(this.menuiRecord_Click);
            // 
            // menuiListening
            // 
            this.menuiListening.Name = "menuiListening";
            this.menuiListening.Size = new System.Drawing.Size(146, 22);
            this.menuiListening.Text = "收听";
            this.menuiListening.Click += new System.EventHandler(this.menuiListening_Click);
            // 
            // menuiTalk
            // 
            this.menuiTalk.Name = "menuiTalk";
            this.menuiTalk.Size = new System.Drawing.Size(146, 22);
            this.menuiTalk.Text = "对讲";
            this.menuiTalk.Click += new System.EventHandler(this.menuiTalk_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(143, 6);
            // 
            // menuiMasterStream
            // 
            this.menuiMasterStream.Name = "menuiMasterStream";
            this.menuiMasterStream.Size = new System.Drawing.Size(146, 22);
            this.menuiMasterStream.Text = "切换为主码流";
            this.menuiMasterStream.Visible = false;
            this.menuiMasterStream.Click += new System.EventHandler(this.menuiMasterStream_Click);
            // 
            // menuiSubStream
            // 
            this.menuiSubStream.Name = "menuiSubStream";
            this.menuiSubStream.Size = new System.Drawing.Size(146, 22);
            this.menuiSubStream.Text = "切换为子码流";
            this.menuiSubStream.Visible = false;
            this.menuiSubStream.Click += new System.EventHandler(this.menuiSubStream_Click);
            // 
            // menuiIPCSetting
            // 
            this.menuiIPCSetting.Name = "menuiIPCSetting";
            this.menuiIPCSetting.Size = new System.Drawing.Size(146, 22);
            this.menuiIPCSetting.Text = "设置";
            this.menuiIPCSetting.Click += new System.EventHandler(this.menuiIPCSetting_Click);
            // 
            // metroToolbar1
            // 
            this.metroToolbar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.metroToolbar1.ContainerControlProcessDialogKey = true;
            this.metroToolbar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.metroToolbar1.DragDropSupport = true;
            this.metroToolbar1.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.metroToolbar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDivWindows,
            this.btniCapture,
            this.btniRecord,
            this.btniSound,
            this.btnAudioTalk,
            this.btniClose,
            this.btniCloseAll,
            this.btniFullScr,
            this.chkbHideTitle,
            this.replayProgress});
            this.metroToolbar1.ItemSpacing = 5;
            this.metroToolbar1.Location = new System.Drawing.Point(0, 198);
            this.metroToolbar1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.metroToolbar1.Name = "metroToolbar1";
            this.metroToolbar1.Size = new System.Drawing.Size(820, 0);
            this.metroToolbar1.TabIndex = 0;
            this.metroToolbar1.Visible = false;
            // 
            // btnDivWindows
            // 
            this.btnDivWindows.AutoExpandOnClick = true;
            this.btnDivWindows.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDivWindows.Image = global::IPCCommon.Properties.Resources.windows;
            this.btnDivWindows.ImageFixedSize = new System.Drawing.Size(18, 18);
            this.btnDivWindows.Name = "btnDivWindows";
            this.btnDivWindows.Text = "分屏";
            this.btnDivWindows.Visible = false;
            this.btnDivWindows.Click += new System.EventHandler(this.btnDivWindows_Click);
            // 
            // btniCapture
            // 
            this.btniCapture.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btniCapture.Image = global::IPCCommon.Properties.Resources.capture;
            this.btniCapture.ImageFixedSize = new System.Drawing.Size(19, 19);
            this.btniCapture.Name = "btniCapture";
            this.btniCapture.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btniOpenPictureFolder});
            this.btniCapture.Text = "抓拍";
            this.btniCapture.Click += new System.EventHandler(this.btniCapture_Click);
            // 
            // btniOpenPictureFolder
            // 
            this.btniOpenPictureFolder.Name = "btniOpenPictureFolder";
            this.btniOpenPictureFolder.Text = "目录...";
            this.btniOpenPictureFolder.Click += new System.EventHandler(this.btniOpenPictureFolder_Click);
            // 
            // btniRecord
            // 
            this.btniRecord.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btniRecord.Image = global::IPCCommon.Properties.Resources.record;
            this.btniRecord.ImageFixedSize = new System.Drawing.Size(18, 18);
            this.btniRecord.Name = "btniRecord";
            this.btniRecord.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btniOpenRecordFolder});
            this.btniRecord.Text = "录像";
            this.btniRecord.Click += new System.EventHandler(this.btniRecord_Click);
            // 
            // btniOpenRecordFolder
            // 
            this.btniOpenRecordFolder.Name = "btniOpenRecordFolder";
            this.btniOpenRecordFolder.Text = "目录...";
            this.btniOpenRecordFolder.Click += new System.EventHandler(this.btniOpenRecordFolder_Click);
            // 
            // btniSound
            // 
            this.btniSound.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btniSound.Image = global::IPCCommon.Properties.Resources.soundDis;
            this.btniSound.ImageFixedSize = new System.Drawing.Size(18, 18);
            this.btniSound.Name = "btniSound";
            this.btniSound.Text = "声音";
            this.btniSound.Click += new System.EventHandler(this.btniSound_Click);
            // 
            // btnAudioTalk
            // 
            this.btnAudioTalk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnAudioTalk.Image = global::IPCCommon.Properties.Resources.talk;
            this.btnAudioTalk.ImageFixedSize = new System.Drawing.Size(15, 18);
            this.btnAudioTalk.Name = "btnAudioTalk";
            this.btnAudioTalk.Text = "对讲";
            this.btnAudioTalk.Click += new System.EventHandler(this.btnAudioTalk_Click);
            // 
            // btniClose
            // 
            this.btniClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btniClose.Image = global::IPCCommon.Properties.Resources.cameraStop32;
            this.btniClose.ImageFixedSize = new System.Drawing.Size(18, 18);
            this.btniClose.Name = "btniClose";
            this.btniClose.Text = "关闭";
            this.btniClose.Click += new System.EventHandler(this.btniClose_Click);
            // 
            // btniCloseAll
            // 
            this.btniCloseAll.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btniCloseAll.Image = global::IPCCommon.Properties.Resources.ipcCloseAll32;
            this.btniCloseAll.ImageFixedSize = new System.Drawing.Size(18, 18);
            this.btniCloseAll.Name = "btniCloseAll";
            this.btniCloseAll.Text = "关闭所有";
            this.btniCloseAll.Click += new System.EventHandler(this.btniCloseAll_Click);
            // 
            // btniFullScr
            // 
            this.btniFullScr.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btniFullScr.Image = global::IPCCommon.Properties.Resources.fullScreen;
            this.btniFullScr.ImageFixedSize = new System.Drawing.Size(18, 18);
            this.btniFullScr.Name = "btniFullScr";
            this.btniFullScr.Text = "全屏";
            this.btniFullScr.Click += new System.EventHandler(this.btniFullScr_Click);
            // 
            // chkbHideTitle
            // 
            this.chkbHideTitle.Name = "chkbHideTitle";
            this.chkbHideTitle.Text = "隐藏标题";
            this.chkbHideTitle.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.chkbHideTitle_CheckedChanged);
            // 
            // replayProgress
            // 
            this.replayProgress.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.replayProgress.ChunkGradientAngle = 0F;
            this.replayProgress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.replayProgress.Height = 20;
            this.replayProgress.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.replayProgress.Name = "replayProgress";
            this.replayProgress.RecentlyUsed = false;
            this.replayProgress.Stretch = true;
            this.replayProgress.Text = "50%";
            this.replayProgress.TextVisible = true;
            this.replayProgress.Value = 50;
            this.replayProgress.Visible = false;
            this.replayProgress.Width = 150;
            this.replayProgress.Click += new System.EventHandler(this.replayProgress_Click);
            // 
            // UCVideoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pnlVideoContainer);
            this.Controls.Add(this.metroToolbar1);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "UCVideoPanel";
            this.Size = new System.Drawing.Size(820, 253);
            this.Load += new System.EventHandler(this.UCVideoPanel_Load);
            this.menuVideo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlVideoContainer;
        private System.Windows.Forms.ContextMenuStrip menuVideo;
        private System.Windows.Forms.ToolStripMenuItem menuiClose;
        private System.Windows.Forms.ToolStripMenuItem menuiCloseAll;
        private DevComponents.DotNetBar.Metro.MetroToolbar metroToolbar1;
        private DevComponents.DotNetBar.ButtonItem btniClose;
        private DevComponents.DotNetBar.ButtonItem btniCloseAll;
        private DevComponents.DotNetBar.ButtonItem btniRecord;
        private DevComponents.DotNetBar.ButtonItem btniCapture;
        private DevComponents.DotNetBar.ButtonItem btniFullScr;
        private DevComponents.DotNetBar.CheckBoxItem chkbHideTitle;
        private System.Windows.Forms.ToolStripMenuItem menuiFullScr;
        private DevComponents.DotNetBar.ButtonItem btniSound;
        private DevComponents.DotNetBar.ButtonItem btniOpenRecordFolder;
        private DevComponents.DotNetBar.ButtonItem btniOpenPictureFolder;
        private System.Windows.Forms.ToolStripMenuItem menuiTalk;
        private DevComponents.DotNetBar.ButtonItem btnDivWindows;
        private DevComponents.DotNetBar.ProgressBarItem replayProgress;
        private DevComponents.DotNetBar.ButtonItem btnAudioTalk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuiWindows;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuiSnap;
        private System.Windows.Forms.ToolStripMenuItem menuiSnapMulti;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuiRecord;
        private System.Windows.Forms.ToolStripMenuItem menuiListening;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menuiIPCSetting;
        private System.Windows.Forms.ToolStripMenuItem menuiMasterStream;
        private System.Windows.Forms.ToolStripMenuItem menuiSubStream;
    }
}
