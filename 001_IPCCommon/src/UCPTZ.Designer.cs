namespace IPCCommon
{
    partial class UCPTZ
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOutput = new DevComponents.DotNetBar.ButtonX();
            this.btnScrollX = new DevComponents.DotNetBar.ButtonX();
            this.btnIR = new DevComponents.DotNetBar.ButtonX();
            this.btnCenter = new DevComponents.DotNetBar.ButtonX();
            this.btnB = new DevComponents.DotNetBar.ButtonX();
            this.btnZoomIn = new DevComponents.DotNetBar.ButtonX();
            this.btnScrollY = new DevComponents.DotNetBar.ButtonX();
            this.btnRB = new DevComponents.DotNetBar.ButtonX();
            this.btnLU = new DevComponents.DotNetBar.ButtonX();
            this.btnR = new DevComponents.DotNetBar.ButtonX();
            this.btnL = new DevComponents.DotNetBar.ButtonX();
            this.btnZoomOut = new DevComponents.DotNetBar.ButtonX();
            this.btnRU = new DevComponents.DotNetBar.ButtonX();
            this.btnU = new DevComponents.DotNetBar.ButtonX();
            this.btnLB = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // btnOutput
            // 
            this.btnOutput.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOutput.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOutput.FocusCuesEnabled = false;
            this.btnOutput.Image = global::IPCCommon.Properties.Resources.outputOff;
            this.btnOutput.ImageFixedSize = new System.Drawing.Size(18, 18);
            this.btnOutput.Location = new System.Drawing.Point(171, 94);
            this.btnOutput.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOutput.Name = "btnOutput";
            this.btnOutput.Size = new System.Drawing.Size(30, 23);
            this.btnOutput.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnOutput.TabIndex = 38;
            this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
            // 
            // btnScrollX
            // 
            this.btnScrollX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnScrollX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnScrollX.FocusCuesEnabled = false;
            this.btnScrollX.Image = global::IPCCommon.Properties.Resources.scrollX24;
            this.btnScrollX.ImageFixedSize = new System.Drawing.Size(18, 18);
            this.btnScrollX.Location = new System.Drawing.Point(135, 63);
            this.btnScrollX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnScrollX.Name = "btnScrollX";
            this.btnScrollX.Size = new System.Drawing.Size(30, 23);
            this.btnScrollX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnScrollX.TabIndex = 35;
            this.btnScrollX.Click += new System.EventHandler(this.btnScrollX_Click);
            // 
            // btnIR
            // 
            this.btnIR.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnIR.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnIR.FocusCuesEnabled = false;
            this.btnIR.Image = global::IPCCommon.Properties.Resources.lamp;
            this.btnIR.ImageFixedSize = new System.Drawing.Size(18, 18);
            this.btnIR.Location = new System.Drawing.Point(135, 94);
            this.btnIR.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnIR.Name = "btnIR";
            this.btnIR.Size = new System.Drawing.Size(30, 23);
            this.btnIR.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnIR.TabIndex = 37;
            this.btnIR.Click += new System.EventHandler(this.btnIR_Click);
            // 
            // btnCenter
            // 
            this.btnCenter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCenter.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnCenter.FocusCuesEnabled = false;
            this.btnCenter.Image = global::IPCCommon.Properties.Resources.circle48;
            this.btnCenter.ImageFixedSize = new System.Drawing.Size(36, 36);
            this.btnCenter.Location = new System.Drawing.Point(51, 44);
            this.btnCenter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCenter.Name = "btnCenter";
            this.btnCenter.Size = new System.Drawing.Size(36, 36);
            this.btnCenter.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnCenter.TabIndex = 32;
            this.btnCenter.Click += new System.EventHandler(this.btnCenter_Click);
            // 
            // btnB
            // 
            this.btnB.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnB.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnB.FocusCuesEnabled = false;
            this.btnB.Image = global::IPCCommon.Properties.Resources.dir_B;
            this.btnB.ImageFixedSize = new System.Drawing.Size(36, 24);
            this.btnB.Location = new System.Drawing.Point(48, 87);
            this.btnB.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnB.Name = "btnB";
            this.btnB.Size = new System.Drawing.Size(42, 30);
            this.btnB.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnB.TabIndex = 27;
            this.btnB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnB_MouseDown);
            this.btnB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnB_MouseUp);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnZoomIn.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnZoomIn.FocusCuesEnabled = false;
            this.btnZoomIn.Image = global::IPCCommon.Properties.Resources.zoomIn;
            this.btnZoomIn.ImageFixedSize = new System.Drawing.Size(18, 18);
            this.btnZoomIn.Location = new System.Drawing.Point(135, 31);
            this.btnZoomIn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(30, 23);
            this.btnZoomIn.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnZoomIn.TabIndex = 33;
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // btnScrollY
            // 
            this.btnScrollY.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnScrollY.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnScrollY.FocusCuesEnabled = false;
            this.btnScrollY.Image = global::IPCCommon.Properties.Resources.scrollY24;
            this.btnScrollY.ImageFixedSize = new System.Drawing.Size(18, 18);
            this.btnScrollY.Location = new System.Drawing.Point(171, 63);
            this.btnScrollY.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnScrollY.Name = "btnScrollY";
            this.btnScrollY.Size = new System.Drawing.Size(30, 23);
            this.btnScrollY.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnScrollY.TabIndex = 36;
            this.btnScrollY.Click += new System.EventHandler(this.btnScrollY_Click);
            // 
            // btnRB
            // 
            this.btnRB.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRB.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnRB.FocusCuesEnabled = false;
            this.btnRB.Image = global::IPCCommon.Properties.Resources.dir_RB;
            this.btnRB.ImageFixedSize = new System.Drawing.Size(36, 36);
            this.btnRB.Location = new System.Drawing.Point(90, 81);
            this.btnRB.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRB.Name = "btnRB";
            this.btnRB.Size = new System.Drawing.Size(42, 45);
            this.btnRB.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnRB.TabIndex = 28;
            this.btnRB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRB_MouseDown);
            this.btnRB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRB_MouseUp);
            // 
            // btnLU
            // 
            this.btnLU.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnLU.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnLU.FocusCuesEnabled = false;
            this.btnLU.Image = global::IPCCommon.Properties.Resources.dir_LU;
            this.btnLU.ImageFixedSize = new System.Drawing.Size(36, 36);
            this.btnLU.Location = new System.Drawing.Point(5, -4);
            this.btnLU.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLU.Name = "btnLU";
            this.btnLU.Size = new System.Drawing.Size(42, 45);
            this.btnLU.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnLU.TabIndex = 24;
            this.btnLU.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLU_MouseDown);
            this.btnLU.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLU_MouseUp);
            // 
            // btnR
            // 
            this.btnR.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnR.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnR.FocusCuesEnabled = false;
            this.btnR.Image = global::IPCCommon.Properties.Resources.dir_R;
            this.btnR.ImageFixedSize = new System.Drawing.Size(24, 36);
            this.btnR.Location = new System.Drawing.Point(96, 42);
            this.btnR.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnR.Name = "btnR";
            this.btnR.Size = new System.Drawing.Size(28, 45);
            this.btnR.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnR.TabIndex = 29;
            this.btnR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnR_MouseDown);
            this.btnR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnR_MouseUp);
            // 
            // btnL
            // 
            this.btnL.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnL.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnL.FocusCuesEnabled = false;
            this.btnL.Image = global::IPCCommon.Properties.Resources.dir_L;
            this.btnL.ImageFixedSize = new System.Drawing.Size(24, 36);
            this.btnL.Location = new System.Drawing.Point(13, 38);
            this.btnL.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnL.Name = "btnL";
            this.btnL.Size = new System.Drawing.Size(28, 45);
            this.btnL.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnL.TabIndex = 25;
            this.btnL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnL_MouseDown);
            this.btnL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnL_MouseUp);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnZoomOut.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnZoomOut.FocusCuesEnabled = false;
            this.btnZoomOut.Image = global::IPCCommon.Properties.Resources.zoomOut;
            this.btnZoomOut.ImageFixedSize = new System.Drawing.Size(18, 18);
            this.btnZoomOut.Location = new System.Drawing.Point(171, 31);
            this.btnZoomOut.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(30, 23);
            this.btnZoomOut.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnZoomOut.TabIndex = 34;
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnRU
            // 
            this.btnRU.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRU.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnRU.FocusCuesEnabled = false;
            this.btnRU.Image = global::IPCCommon.Properties.Resources.dir_RU;
            this.btnRU.ImageFixedSize = new System.Drawing.Size(36, 36);
            this.btnRU.Location = new System.Drawing.Point(90, -4);
            this.btnRU.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRU.Name = "btnRU";
            this.btnRU.Size = new System.Drawing.Size(42, 45);
            this.btnRU.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnRU.TabIndex = 30;
            this.btnRU.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRU_MouseDown);
            this.btnRU.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRU_MouseUp);
            // 
            // btnU
            // 
            this.btnU.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnU.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnU.FocusCuesEnabled = false;
            this.btnU.Image = global::IPCCommon.Properties.Resources.dir_U;
            this.btnU.ImageFixedSize = new System.Drawing.Size(36, 24);
            this.btnU.Location = new System.Drawing.Point(48, 6);
            this.btnU.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnU.Name = "btnU";
            this.btnU.Size = new System.Drawing.Size(42, 30);
            this.btnU.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnU.TabIndex = 31;
            this.btnU.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnU_MouseDown);
            this.btnU.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnU_MouseUp);
            // 
            // btnLB
            // 
            this.btnLB.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnLB.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnLB.FocusCuesEnabled = false;
            this.btnLB.Image = global::IPCCommon.Properties.Resources.dir_LB;
            this.btnLB.ImageFixedSize = new System.Drawing.Size(36, 36);
            this.btnLB.Location = new System.Drawing.Point(5, 81);
            this.btnLB.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLB.Name = "btnLB";
            this.btnLB.Size = new System.Drawing.Size(42, 45);
            this.btnLB.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnLB.TabIndex = 26;
            this.btnLB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLB_MouseDown);
            this.btnLB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLB_MouseUp);
            // 
            // UCPTZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnOutput);
            this.Controls.Add(this.btnScrollX);
            this.Controls.Add(this.btnIR);
            this.Controls.Add(this.btnCenter);
            this.Controls.Add(this.btnB);
            this.Controls.Add(this.btnZoomIn);
            this.Controls.Add(this.btnScrollY);
            this.Controls.Add(this.btnRB);
            this.Controls.Add(this.btnLU);
            this.Controls.Add(this.btnR);
            this.Controls.Add(this.btnL);
            this.Controls.Add(this.btnZoomOut);
            this.Controls.Add(this.btnRU);
            this.Controls.Add(this.btnU);
            this.Controls.Add(this.btnLB);
            this.Name = "UCPTZ";
            this.Size = new System.Drawing.Size(205, 121);
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.ButtonX btnOutput;
        private DevComponents.DotNetBar.ButtonX btnScrollX;
        private DevComponents.DotNetBar.ButtonX btnIR;
        private DevComponents.DotNetBar.ButtonX btnCenter;
        private DevComponents.DotNetBar.ButtonX btnB;
        private DevComponents.DotNetBar.ButtonX btnZoomIn;
        private DevComponents.DotNetBar.ButtonX btnScrollY;
        private DevComponents.DotNetBar.ButtonX btnRB;
        private DevComponents.DotNetBar.ButtonX btnLU;
        private DevComponents.DotNetBar.ButtonX btnR;
        private DevComponents.DotNetBar.ButtonX btnL;
        private DevComponents.DotNetBar.ButtonX btnZoomOut;
        private DevComponents.DotNetBar.ButtonX btnRU;
        private DevComponents.DotNetBar.ButtonX btnU;
        private DevComponents.DotNetBar.ButtonX btnLB;
    }
}
