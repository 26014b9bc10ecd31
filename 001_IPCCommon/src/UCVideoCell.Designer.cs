namespace IPCCommon
{
    partial class UCVideoCell
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlVideo;
        private System.Windows.Forms.Panel pnlTool;
        private System.Windows.Forms.Panel pnlBody;
        private System.Windows.Forms.Label lblTitle;
        private DevComponents.DotNetBar.ButtonX btniSnap;
        private DevComponents.DotNetBar.ButtonX btnRecord;
        private DevComponents.DotNetBar.ButtonX btniSound;
        private DevComponents.DotNetBar.ButtonX btniTalk;
        private DevComponents.DotNetBar.ButtonX btnZoomOut;
        private DevComponents.DotNetBar.ButtonX btnZoomin;
        private System.Windows.Forms.Label lblRecordMsg;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlVideo = new System.Windows.Forms.Panel();
            this.lblRecordMsg = new System.Windows.Forms.Label();
            this.pnlTool = new System.Windows.Forms.Panel();
            this.btnZoomOut = new DevComponents.DotNetBar.ButtonX();
            this.btnZoomin = new DevComponents.DotNetBar.ButtonX();
            this.btniSnap = new DevComponents.DotNetBar.ButtonX();
            this.btnRecord = new DevComponents.DotNetBar.ButtonX();
            this.btniSound = new DevComponents.DotNetBar.ButtonX();
            this.btniTalk = new DevComponents.DotNetBar.ButtonX();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.pnlVideo.SuspendLayout();
            this.pnlTool.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlVideo
            // 
            this.pnlVideo.AllowDrop = true;
            this.pnlVideo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlVideo.BackColor = System.Drawing.Color.Black;
            this.pnlVideo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlVideo.Controls.Add(this.lblRecordMsg);
            this.pnlVideo.Location = new System.Drawing.Point(1, 1);
            this.pnlVideo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlVideo.Name = "pnlVideo";
            this.pnlVideo.Size = new System.Drawing.Size(298, 275);
            this.pnlVideo.TabIndex = 0;
            this.pnlVideo.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlVideo_DragDrop);
            this.pnlVideo.DragEnter += new System.Windows.Forms.DragEventHandler(this.pnlVideo_DragEnter);
            this.pnlVideo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlVideo_MouseDoubleClick);
            this.pnlVideo.MouseEnter += new System.EventHandler(this.pnlVideo_MouseEnter);
            this.pnlVideo.MouseLeave += new System.EventHandler(this.pnlVideo_MouseLeave);
            this.pnlVideo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlVideo_MouseMove);
            this.pnlVideo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlVideo_MouseUp);
            // 
            // lblRecordMsg
            // 
            this.lblRecordMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRecordMsg.AutoSize = true;
            this.lblRecordMsg.BackColor = System.Drawing.Color.White;
            this.lblRecordMsg.ForeColor = System.Drawing.Color.Red;
            this.lblRecordMsg.Location = new System.Drawing.Point(3, 260);
            this.lblRecordMsg.Name = "lblRecordMsg";
            this.lblRecordMsg.Size = new System.Drawing.Size(64, 15);
            this.lblRecordMsg.TabIndex = 0;
            this.lblRecordMsg.Text = "正在录像...";
            // 
            // pnlTool
            // 
            this.pnlTool.Controls.Add(this.btnZoomOut);
            this.pnlTool.Controls.Add(this.btnZoomin);
            this.pnlTool.Controls.Add(this.btniSnap);
            this.pnlTool.Controls.Add(this.btnRecord);
            this.pnlTool.Controls.Add(this.btniSound);
            this.pnlTool.Controls.Add(this.btniTalk);
            this.pnlTool.Controls.Add(this.lblTitle);
            this.pnlTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTool.Location = new System.Drawing.Point(1, 1);
            this.pnlTool.Name = "pnlTool";
            this.pnlTool.Size = new System.Drawing.Size(300, 23);
            this.pnlTool.TabIndex = 3;
            this.pnlTool.MouseEnter += new System.EventHandler(this.pnlTool_MouseEnter);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnZoomOut.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnZoomOut.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnZoomOut.Enabled = false;
            this.btnZoomOut.FocusCuesEnabled = false;
            this.btnZoomOut.Image = global::IPCCommon.Properties.Resources.zoomOut;
            this.btnZoomOut.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnZoomOut.Location = new System.Drawing.Point(276, 0);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(24, 23);
            this.btnZoomOut.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnZoomOut.TabIndex = 3;
            this.btnZoomOut.Visible = false;
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnZoomin
            // 
            this.btnZoomin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnZoomin.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnZoomin.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnZoomin.FocusCuesEnabled = false;
            this.btnZoomin.Image = global::IPCCommon.Properties.Resources.zoomIn;
            this.btnZoomin.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnZoomin.Location = new System.Drawing.Point(180, 0);
            this.btnZoomin.Name = "btnZoomin";
            this.btnZoomin.Size = new System.Drawing.Size(24, 23);
            this.btnZoomin.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnZoomin.TabIndex = 2;
            this.btnZoomin.Visible = false;
            this.btnZoomin.Click += new System.EventHandler(this.btnZoomin_Click);
            // 
            // btniSnap
            // 
            this.btniSnap.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btniSnap.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btniSnap.Dock = System.Windows.Forms.DockStyle.Right;
            this.btniSnap.FocusCuesEnabled = false;
            this.btniSnap.Image = global::IPCCommon.Properties.Resources.capture;
            this.btniSnap.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btniSnap.Location = new System.Drawing.Point(204, 0);
            this.btniSnap.Name = "btniSnap";
            this.btniSnap.Size = new System.Drawing.Size(24, 23);
            this.btniSnap.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btniSnap.TabIndex = 1;
            this.btniSnap.Visible = false;
            this.btniSnap.Click += new System.EventHandler(this.btniSnap_Click);
            // 
            // btnRecord
            // 
            this.btnRecord.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRecord.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRecord.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRecord.FocusCuesEnabled = false;
            this.btnRecord.Image = global::IPCCommon.Properties.Resources.record;
            this.btnRecord.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnRecord.Location = new System.Drawing.Point(228, 0);
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size(24, 23);
            this.btnRecord.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnRecord.TabIndex = 1;
            this.btnRecord.Visible = false;
            this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
            // 
            // btniSound
            // 
            this.btniSound.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btniSound.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btniSound.Dock = System.Windows.Forms.DockStyle.Right;
            this.btniSound.FocusCuesEnabled = false;
            this.btniSound.Image = global::IPCCommon.Properties.Resources.sound;
            this.btniSound.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btniSound.Location = new System.Drawing.Point(252, 0);
            this.btniSound.Name = "btniSound";
            this.btniSound.Size = new System.Drawing.Size(24, 23);
            this.btniSound.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btniSound.TabIndex = 1;
            this.btniSound.Visible = false;
            this.btniSound.Click += new System.EventHandler(this.btniSound_Click);
            // 
            // btniTalk
            // 
            this.btniTalk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btniTalk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btniTalk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btniTalk.FocusCuesEnabled = false;
            this.btniTalk.Image = global::IPCCommon.Properties.Resources.talk;
            this.btniTalk.ImageFixedSize = new System.Drawing.Size(16, 20);
            this.btniTalk.Location = new System.Drawing.Point(276, 0);
            this.btniTalk.Name = "btniTalk";
            this.btniTalk.Size = new System.Drawing.Size(24, 23);
            this.btniTalk.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btniTalk.TabIndex = 1;
            this.btniTalk.Visible = false;
            this.btniTalk.Click += new System.EventHandler(this.btniTalk_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblTitle.Location = new System.Drawing.Point(3, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(31, 15);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "标题";
            // 
            // pnlBody
            // 
            this.pnlBody.Controls.Add(this.pnlVideo);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(1, 24);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(300, 277);
            this.pnlBody.TabIndex = 4;
            // 
            // UCVideoCell
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlTool);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "UCVideoCell";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(302, 302);
            this.Load += new System.EventHandler(this.UCVideoCell_Load);
            this.pnlVideo.ResumeLayout(false);
            this.pnlVideo.PerformLayout();
            this.pnlTool.ResumeLayout(false);
            this.pnlTool.PerformLayout();
            this.pnlBody.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
