/*
 * Edits the encoder settings of the device in RuntimeRes.SelectedCell. btnGet sends a request
 * through IPCSDK.ControlDevice. The reply comes back on the shared IPCCommon.Events.IPCCallback,
 * is kept only if it is an encoder Config_Get reply for that same device, and is parsed into an
 * XmlChannel that UpdateUI shows. Each control change replaces the pending cfg; Apply copies every
 * control's value into it and sends it as XML through SetDeviceConfig. Combo positions are sent as
 * the setting values, so reordering items changes what is sent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IPCDriver.Xml;
using IPCDriver;
using IPCDriver.XmlDevCfg;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using IPCCommon.CoreObj;

namespace IPCCommon
{
    public class UCVideoSetting : IPCUC
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblResolution;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbResolution;
        private DevComponents.Editors.ComboItem cbiResolutionNone;
        private DevComponents.Editors.ComboItem cbiResolutionVGA;
        private DevComponents.Editors.ComboItem cbiResolutionQVGA;
        private DevComponents.Editors.ComboItem cbiResolution720p;
        private DevComponents.DotNetBar.Controls.Slider sliderBright;
        private DevComponents.DotNetBar.Controls.Slider sliderContrast;
        private DevComponents.DotNetBar.Controls.Slider sliderHue;
        private DevComponents.DotNetBar.Controls.Slider sliderSaturation;
        private System.Windows.Forms.Label lblMode;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbMode;
        private DevComponents.Editors.ComboItem cbiModeNone;
        private DevComponents.Editors.ComboItem cbiMode50;
        private DevComponents.Editors.ComboItem cbiMode60;
        private System.Windows.Forms.Label lblFlip;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbImage;
        private DevComponents.DotNetBar.Controls.Slider sliderMainFramerate;
        private System.Windows.Forms.Label lblBright;
        private System.Windows.Forms.Label lblContrast;
        private System.Windows.Forms.Label lblHue;
        private System.Windows.Forms.Label lblSaturation;
        private System.Windows.Forms.Label lblMainFrame;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private DevComponents.DotNetBar.ButtonX btnGet;
        /// <summary>
        /// Holds the pending change for Apply. It is null until a control first changes; Apply fills
        /// it with every value on the screen.
        /// </summary>
        private XmlChannel cfg;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The bright, contrast, hue and saturation sliders go up to 255 and the frame-rate slider
        /// up to 25; cbImage gets no items here, only when Lang_Changing fills it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblResolution = new System.Windows.Forms.Label();
            this.cbResolution = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbiResolutionNone = new DevComponents.Editors.ComboItem();
            this.cbiResolutionVGA = new DevComponents.Editors.ComboItem();
            this.cbiResolutionQVGA = new DevComponents.Editors.ComboItem();
            this.cbiResolution720p = new DevComponents.Editors.ComboItem();
            this.sliderBright = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderContrast = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderHue = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderSaturation = new DevComponents.DotNetBar.Controls.Slider();
            this.lblMode = new System.Windows.Forms.Label();
            this.cbMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbiModeNone = new DevComponents.Editors.ComboItem();
            this.cbiMode50 = new DevComponents.Editors.ComboItem();
            this.cbiMode60 = new DevComponents.Editors.ComboItem();
            this.lblFlip = new System.Windows.Forms.Label();
            this.cbImage = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.sliderMainFramerate = new DevComponents.DotNetBar.Controls.Slider();
            this.lblBright = new System.Windows.Forms.Label();
            this.lblContrast = new System.Windows.Forms.Label();
            this.lblHue = new System.Windows.Forms.Label();
            this.lblSaturation = new System.Windows.Forms.Label();
            this.lblMainFrame = new System.Windows.Forms.Label();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.btnGet = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // lblResolution
            // 
            this.lblResolution.AutoSize = true;
            this.lblResolution.Location = new System.Drawing.Point(13, 10);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(43, 15);
            this.lblResolution.TabIndex = 0;
            this.lblResolution.Text = "分辨率";
            // 
            // cbResolution
            // 
            this.cbResolution.DisplayMember = "Text";
            this.cbResolution.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResolution.FormattingEnabled = true;
            this.cbResolution.ItemHeight = 17;
            this.cbResolution.Items.AddRange(new object[] {
            this.cbiResolutionNone,
            this.cbiResolutionVGA,
            this.cbiResolutionQVGA,
            this.cbiResolution720p});
            this.cbResolution.Location = new System.Drawing.Point(82, 10);
            this.cbResolution.Name = "cbResolution";
            this.cbResolution.Size = new System.Drawing.Size(135, 23);
            this.cbResolution.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbResolution.TabIndex = 0;
            this.cbResolution.SelectedIndexChanged += new System.EventHandler(this.cbResolution_SelectedIndexChanged);
            // 
            // cbiResolutionNone
            // 
            this.cbiResolutionNone.Text = "无";
            // 
            // cbiResolutionVGA
            // 
            this.cbiResolutionVGA.Text = "640*480";
            // 
            // cbiResolutionQVGA
            // 
            this.cbiResolutionQVGA.Text = "320*240";
            // 
            // cbiResolution720p
            // 
            this.cbiResolution720p.Text = "1280*720";
            // 
            // sliderBright
            // 
            // 
            // 
            // 
            this.sliderBright.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sliderBright.FocusCuesEnabled = false;
            this.sliderBright.LabelVisible = false;
            this.sliderBright.Location = new System.Drawing.Point(82, 97);
            this.sliderBright.Maximum = 255;
            this.sliderBright.Name = "sliderBright";
            this.sliderBright.Size = new System.Drawing.Size(135, 23);
            this.sliderBright.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sliderBright.TabIndex = 3;
            this.sliderBright.Text = "slider1";
            this.sliderBright.Value = 0;
            this.sliderBright.ValueChanged += new System.EventHandler(this.sliderBright_ValueChanged);
            // 
            // sliderContrast
            // 
            // 
            // 
            // 
            this.sliderContrast.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sliderContrast.FocusCuesEnabled = false;
            this.sliderContrast.LabelVisible = false;
            this.sliderContrast.Location = new System.Drawing.Point(82, 126);
            this.sliderContrast.Maximum = 255;
            this.sliderContrast.Name = "sliderContrast";
            this.sliderContrast.Size = new System.Drawing.Size(135, 23);
            this.sliderContrast.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sliderContrast.TabIndex = 4;
            this.sliderContrast.Text = "slider1";
            this.sliderContrast.Value = 0;
            this.sliderContrast.ValueChanged += new System.EventHandler(this.sliderContrast_ValueChanged);
            // 
            // sliderHue
            // 
            // 
            // 
            // 
            this.sliderHue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sliderHue.FocusCuesEnabled = false;
            this.sliderHue.LabelVisible = false;
            this.sliderHue.Location = new System.Drawing.Point(82, 155);
            this.sliderHue.Maximum = 255;
            this.sliderHue.Name = "sliderHue";
            this.sliderHue.Size = new System.Drawing.Size(135, 23);
            this.sliderHue.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sliderHue.TabIndex = 5;
            this.sliderHue.Text = "slider1";
            this.sliderHue.Value = 0;
            this.sliderHue.ValueChanged += new System.EventHandler(this.sliderHue_ValueChanged);
            // 
            // sliderSaturation
            // 
            // 
            // 
            // 
            this.sliderSaturation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sliderSaturation.FocusCuesEnabled = false;
            this.sliderSaturation.LabelVisible = false;
            this.sliderSaturation.Location = new System.Drawing.Point(82, 184);
            this.sliderSaturation.Maximum = 255;
            this.sliderSaturation.Name = "sliderSaturation";
            this.sliderSaturation.Size = new System.Drawing.Size(135, 23);
            this.sliderSaturation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sliderSaturation.TabIndex = 6;
            this.sliderSaturation.Text = "slider1";
            this.sliderSaturation.Value = 0;
            this.sliderSaturation.ValueChanged += new System.EventHandler(this.sliderSaturation_ValueChanged);
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(13, 39);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(31, 15);
            this.lblMode.TabIndex = 0;
            this.lblMode.Text = "模式";
            // 
            // cbMode
            // 
            this.cbMode.DisplayMember = "Text";
            this.cbMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMode.FormattingEnabled = true;
            this.cbMode.ItemHeight = 17;
            this.cbMode.Items.AddRange(new object[] {
            this.cbiModeNone,
            this.cbiMode50,
            this.cbiMode60});
            this.cbMode.Location = new System.Drawing.Point(82, 39);
            this.cbMode.Name = "cbMode";
            this.cbMode.Size = new System.Drawing.Size(135, 23);
            this.cbMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbMode.TabIndex = 1;
            this.cbMode.SelectedIndexChanged += new System.EventHandler(this.cbMode_SelectedIndexChanged);
            // 
            // cbiModeNone
            // 
            this.cbiModeNone.Text = "无";
            // 
            // cbiMode50
            // 
            this.cbiMode50.Text = "50HZ";
            // 
            // cbiMode60
            // 
            this.cbiMode60.Text = "60HZ";
            // 
            // lblFlip
            // 
            this.lblFlip.AutoSize = true;
            this.lblFlip.Location = new System.Drawing.Point(13, 68);
            this.lblFlip.Name = "lblFlip";
            this.lblFlip.Size = new System.Drawing.Size(55, 15);
            this.lblFlip.TabIndex = 0;
            this.lblFlip.Text = "图像翻转";
            // 
            // cbImage
            // 
            this.cbImage.DisplayMember = "Text";
            this.cbImage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbImage.FormattingEnabled = true;
            this.cbImage.ItemHeight = 17;
            this.cbImage.Location = new System.Drawing.Point(82, 68);
            this.cbImage.Name = "cbImage";
            this.cbImage.Size = new System.Drawing.Size(135, 23);
            this.cbImage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbImage.TabIndex = 2;
            this.cbImage.SelectedIndexChanged += new System.EventHandler(this.cbImage_SelectedIndexChanged);
            // 
            // sliderMainFramerate
            // 
            // 
            // 
            // 
            this.sliderMainFramerate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sliderMainFramerate.FocusCuesEnabled = false;
            this.sliderMainFramerate.LabelVisible = false;
            this.sliderMainFramerate.Location = new System.Drawing.Point(82, 213);
            this.sliderMainFramerate.Maximum = 25;
            this.sliderMainFramerate.Name = "sliderMainFramerate";
            this.sliderMainFramerate.Size = new System.Drawing.Size(135, 23);
            this.sliderMainFramerate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sliderMainFramerate.TabIndex = 7;
            this.sliderMainFramerate.Text = "slider1";
            this.sliderMainFramerate.Value = 0;
            this.sliderMainFramerate.ValueChanged += new System.EventHandler(this.sliderMainFramerate_ValueChanged);
            // 
            // lblBright
            // 
            this.lblBright.AutoSize = true;
            this.lblBright.Location = new System.Drawing.Point(13, 97);
            this.lblBright.Name = "lblBright";
            this.lblBright.Size = new System.Drawing.Size(31, 15);
            this.lblBright.TabIndex = 0;
            this.lblBright.Text = "亮度";
            // 
            // lblContrast
            // 
            this.lblContrast.AutoSize = true;
            this.lblContrast.Location = new System.Drawing.Point(13, 126);
            this.lblContrast.Name = "lblContrast";
            this.lblContrast.Size = new System.Drawing.Size(43, 15);
            this.lblContrast.TabIndex = 0;
            this.lblContrast.Text = "对比度";
            // 
            // lblHue
            // 
            this.lblHue.AutoSize = true;
            this.lblHue.Location = new System.Drawing.Point(13, 155);
            this.lblHue.Name = "lblHue";
            this.lblHue.Size = new System.Drawing.Size(31, 15);
            this.lblHue.TabIndex = 0;
            this.lblHue.Text = "色度";
            // 
            // lblSaturation
            // 
            this.lblSaturation.AutoSize = true;
            this.lblSaturation.Location = new System.Drawing.Point(13, 184);
            this.lblSaturation.Name = "lblSaturation";
            this.lblSaturation.Size = new System.Drawing.Size(43, 15);
            this.lblSaturation.TabIndex = 0;
            this.lblSaturation.Text = "饱和度";
            // 
            // lblMainFrame
            // 
            this.lblMainFrame.AutoSize = true;
            this.lblMainFrame.Location = new System.Drawing.Point(13, 213);
            this.lblMainFrame.Name = "lblMainFrame";
            this.lblMainFrame.Size = new System.Drawing.Size(31, 15);
            this.lblMainFrame.TabIndex = 0;
            this.lblMainFrame.Text = "码率";
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApply.Location = new System.Drawing.Point(142, 242);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnApply.TabIndex = 8;
            this.btnApply.Text = "应用";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnGet
            // 
            this.btnGet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnGet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnGet.Location = new System.Drawing.Point(61, 242);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(75, 23);
            this.btnGet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnGet.TabIndex = 8;
            this.btnGet.Text = "获取";
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // UCVideoSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnGet);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.sliderMainFramerate);
            this.Controls.Add(this.sliderSaturation);
            this.Controls.Add(this.sliderHue);
            this.Controls.Add(this.sliderContrast);
            this.Controls.Add(this.sliderBright);
            this.Controls.Add(this.cbImage);
            this.Controls.Add(this.lblFlip);
            this.Controls.Add(this.cbMode);
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.cbResolution);
            this.Controls.Add(this.lblMainFrame);
            this.Controls.Add(this.lblSaturation);
            this.Controls.Add(this.lblHue);
            this.Controls.Add(this.lblContrast);
            this.Controls.Add(this.lblBright);
            this.Controls.Add(this.lblResolution);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MinimumSize = new System.Drawing.Size(235, 271);
            this.Name = "UCVideoSetting";
            this.Size = new System.Drawing.Size(235, 271);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Turns off the FixedSingle border that InitializeComponent sets, and subscribes to the
        /// shared callback event, so each instance sees every device callback and filters them
        /// itself.
        /// </summary>
        public UCVideoSetting()
        {
            InitializeComponent();
            this.BorderStyle = BorderStyle.None;

            IPCCommon.Events.IPCCallback += new DVoidIPCCallbackEventHandler(Events_IPCCallback);
        }

        private void Events_IPCCallback(IPCDriver.Xml.XmlEventHead head, IPC ipc, string bodyxml, XmlDataType bodyXmlType, int nUserData1, int nUserData2)
        {
            // Only encoder configuration replies are handled; other events pass through without
            // effect.
            if (head.EventCode == (int)E_Event_Code.Config_Get &&
                     head.data.type == (int)DeviceConfigType.Encoder)
            {
                // Replies from a device other than the selected one are dropped, so changing the
                // selected cell while a request is pending discards its answer.
                if (RuntimeRes.SelectedCell == null || ipc != RuntimeRes.SelectedCell.IPC)
                {
                    return;
                }
                var cfg = default(XmlChannel);
                // bodyxml holds a file path when the type is XML_File and XML text otherwise,
                // which is why the two branches use different deserializers.
                if (bodyXmlType == XmlDataType.XML_File)
                {
                    cfg = StaticRes.Deserialize<XmlChannel>(bodyxml);
                }
                else
                {
                    cfg = StaticRes.DeserializeFromText<XmlChannel>(bodyxml);
                }
                UpdateUI(cfg);
            }
        }

        /// <summary>
        /// Rebuilds cbImage in the new language while keeping its position; its items are plain
        /// strings, so only the index carries meaning.
        /// </summary>
        protected override void Lang_Changing(object sender, EventArgs arg)
        {
            base.Lang_Changing(sender, arg);

            // The None entries of the other two combos are renamed in place, so their selections
            // stay as they are.
            cbiModeNone.Text = Localization.LangMng.StrDictPublic["strNone"];
            cbiResolutionNone.Text = Localization.LangMng.StrDictPublic["strNone"];

            int i = cbImage.SelectedIndex;
            cbImage.Items.Clear();
            cbImage.Items.AddRange(new string[] {
            Localization.LangMng.StrDictPublic["strNone"],
            this.StrDict["strImageMode1"],
            this.StrDict["strImageMode2"],
            this.StrDict["strImageMode3"],
            this.StrDict["strImageMode4"]});
            // A selection of -1 is restored as 0, the None entry. The index always changes from
            // the -1 left by Clear, so cbImage_SelectedIndexChanged runs and cfg becomes non-null.
            cbImage.SelectedIndex = (i < 0 ? 0 : i);
        }

        private void sliderBright_ValueChanged(object sender, EventArgs e)
        {
            // Each handler discards the previous pending object, so values stored by earlier
            // handlers are lost; btnApply_Click sets all eight screen values again before sending.
            cfg = new XmlChannel();
            cfg.bright = sliderBright.Value;
        }

        private void sliderContrast_ValueChanged(object sender, EventArgs e)
        {
            cfg = new XmlChannel();
            cfg.contrast = this.sliderContrast.Value;

        }

        private void sliderHue_ValueChanged(object sender, EventArgs e)
        {
            cfg = new XmlChannel();
            cfg.hue = this.sliderHue.Value;

        }

        private void sliderSaturation_ValueChanged(object sender, EventArgs e)
        {
            cfg = new XmlChannel();
            cfg.saturation = this.sliderSaturation.Value;

        }

        private void sliderMainFramerate_ValueChanged(object sender, EventArgs e)
        {
            cfg = new XmlChannel();
            cfg.main_framerate = this.sliderMainFramerate.Value;

        }
        private void cbResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            cfg = new XmlChannel();
            // The index is the value sent: 0 None, 1 640*480, 2 320*240, 3 1280*720, following the
            // item order in InitializeComponent.
            cfg.resolution = this.cbResolution.SelectedIndex;
        }


        private void cbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            cfg = new XmlChannel();
            // By item position, 0 is None, 1 is 50HZ and 2 is 60HZ.
            cfg.mode = this.cbMode.SelectedIndex;
        }

        private void cbImage_SelectedIndexChanged(object sender, EventArgs e)
        {
            cfg = new XmlChannel();
            cfg.flip = this.cbImage.SelectedIndex;
        }
        /// <summary>
        /// Assigns in a fixed order and stops at the first exception, which is logged. For example,
        /// mode 3 against the three cbMode items throws at cbMode and leaves flip and every slider
        /// at their old values. A null cfg, or any flip other than -1 before cbImage has items, is
        /// caught the same way. An assignment that changes a control fires its handler, so a reply
        /// that changes any control leaves a pending cfg and Apply can send.
        /// </summary>
        public void UpdateUI(XmlChannel cfg)
        {

            try
            {
                cbResolution.SelectedIndex = cfg.resolution;
                cbMode.SelectedIndex = cfg.mode;
                cbImage.SelectedIndex = cfg.flip;
                sliderBright.Value = cfg.bright;
                sliderContrast.Value = cfg.contrast;
                sliderHue.Value = cfg.hue;
                sliderMainFramerate.Value = cfg.main_framerate;
                sliderSaturation.Value = cfg.saturation;

            }
            catch(Exception ex)
            {
                StaticRes.PrintMsg("ucVideoSetting",ex.ToString(),true);
            }
        }

        /// <summary>
        /// This only sends the request, and Succeed means the request went out. The controls are
        /// filled later, when the reply reaches Events_IPCCallback.
        /// </summary>
        private void GetDeviceConfig()
        {
            // Both guards log a localized message and return without sending; this path checks
            // Connected, while SetDeviceConfig checks Status.
            if (RuntimeRes.SelectedCell == null || RuntimeRes.SelectedCell.IPC == null)
            {
                StaticRes.PrintMsg("", Localization.LangMng.StrDictPublic["msgUnSelectIPC"], false);
                return;
            }

            if (!RuntimeRes.SelectedCell.IPC.Connected)
            {
                StaticRes.PrintMsg(RuntimeRes.SelectedCell.IPC.Name, Localization.LangMng.StrDictPublic["msgDeviceNotOnline"], false);
                return;
            }
            // A get request carries an empty configuration body.
            var ret = IPCSDK.ControlDevice(RuntimeRes.SelectedCell.IPC, IPCDriver.DeviceControlType.E_DeviceControl_Code_Get_Parameter, IPCDriver.DeviceConfigType.Encoder, "");
            if (ret == ErrorCode.Succeed)
            {
                StaticRes.PrintMsg(RuntimeRes.SelectedCell.IPC.Name, string.Format("开始获取设备参数：{0}", IPCDriver.DeviceConfigType.Encoder.ToString()), true);
            }
            else
            {
                StaticRes.PrintMsg(RuntimeRes.SelectedCell.IPC.Name, string.Format("获取设备参数{1}失败：{0}", ret.ToString(), IPCDriver.DeviceConfigType.Encoder.ToString()), true);
            }
        }
        #region 设置设备参数
        private bool SetDeviceConfig(IPCDriver.DeviceConfigType configType, string xmlConfig)
        {
            // Returns false without logging when no camera is selected or it is Offline.
            if (RuntimeRes.SelectedCell == null || RuntimeRes.SelectedCell.IPC == null ||  RuntimeRes.SelectedCell.IPC.Status == IPCStatus.Offline) return false;
            var ret = IPCSDK.ControlDevice(RuntimeRes.SelectedCell.IPC, DeviceControlType.E_DeviceControl_Code_Set_Parameter, configType, xmlConfig);
            // ControlDevice returns Succeed on success; any other value is an error code.
            bool bRet = (ret == ErrorCode.Succeed);
            if (bRet)
            {
                // The log text is the localized prefix followed by the enum name, for example the
                // success prefix plus Encoder.
                StaticRes.PrintMsg("configsettting", Localization.LangMng.StrDictPublic["msgDeviceConfigSetSuccess"] + configType.ToString(), false);
            }
            else
            {
                StaticRes.PrintMsg("configsettting", Localization.LangMng.StrDictPublic["msgDeviceConfigSetFailed"] + configType.ToString(), false);
            }
            return bRet;
        }
        #endregion
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (cfg == null)
                return;
            // Reads every control at click time, so the eight values sent match the screen
            // whichever handler created cfg; after moving only sliderHue, resolution and mode
            // still go out as their current indexes.
            cfg.resolution = cbResolution.SelectedIndex;
            cfg.mode = cbMode.SelectedIndex;
            cfg.flip = cbImage.SelectedIndex;
            cfg.bright = sliderBright.Value;
            cfg.contrast = sliderContrast.Value;
            cfg.hue = sliderHue.Value;
            cfg.saturation = sliderSaturation.Value;
            cfg.main_framerate = sliderMainFramerate.Value;
            // The bool result is ignored here, so the log line written by SetDeviceConfig is the
            // only feedback.
            SetDeviceConfig(IPCDriver.DeviceConfigType.Encoder, cfg.GetXmlText());

        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            GetDeviceConfig();
        }

    }
}
