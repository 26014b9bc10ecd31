/*
 * Shows a borderless tip window, kept out of the taskbar, with one message and a close button; it
 * animates in when it loads and out when it closes. Callers set Msg, AutoClose, AutoCloseDelay and
 * the effect durations and styles before showing the form, because the Load handler reads them
 * only once. Load copies the message into the label, starts the close timer if AutoClose is set,
 * and plays the show animation. Any close, whether from the timer, the X button or elsewhere, runs
 * the FormClosing handler, which plays the exit animation with its own duration and style.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;

namespace IPCCommon
{
    /// <summary>
    /// 该窗体用于在屏幕右下角显示提示信息，与QQ的提示框类似
    /// 该窗体带显示动画，且自身能关闭，并且关闭也带动画
    /// </summary>
    public class FrmTipBox : Form
    {

        #region 界面控件

        /// <summary>
        /// Designer container that Dispose releases when it is non-null; the close timer is not
        /// added to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PanelEx panelEx1;
        private LabelX lblMsg;
        private ButtonX btnClose;

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, but base.Dispose runs
            // in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化界面控件
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new PanelEx();
            this.btnClose = new ButtonX();
            this.lblMsg = new LabelX();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = Color.Empty;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.btnClose);
            this.panelEx1.Controls.Add(this.lblMsg);
            this.panelEx1.DisabledBackColor = Color.Empty;
            this.panelEx1.Dock = DockStyle.Fill;
            this.panelEx1.Location = new Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new Size(251, 111);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.Color = Color.FromArgb(224, 224, 224);
            this.panelEx1.Style.ForeColor.Color = Color.FromArgb(224, 224, 224);
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.AccessibleRole = AccessibleRole.PushButton;
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.ColorTable = eButtonColor.BlueWithBackground;
            this.btnClose.FocusCuesEnabled = false;
            this.btnClose.Location = new Point(223, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(25, 23);
            this.btnClose.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "X";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMsg.Dock = DockStyle.Bottom;
            this.lblMsg.Location = new Point(0, 26);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.PaddingBottom = 2;
            this.lblMsg.PaddingLeft = 2;
            this.lblMsg.PaddingRight = 2;
            this.lblMsg.PaddingTop = 2;
            this.lblMsg.SingleLineColor = Color.Empty;
            this.lblMsg.Size = new Size(251, 85);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "msg";
            this.lblMsg.TextLineAlignment = StringAlignment.Near;
            this.lblMsg.WordWrap = true;
            // 
            // FrmTipBox
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(251, 111);
            this.Controls.Add(this.panelEx1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "FrmTipBox";
            this.ShowInTaskbar = false;
            this.Text = "FrmTipBox";
            this.FormClosing += new FormClosingEventHandler(this.FrmTipBox_FormClosing);
            this.Load += new EventHandler(this.FrmTipBox_Load);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region 成员变量

        /// <summary>
        /// 显示的信息
        /// </summary>
        private string _msg = string.Empty;

        /// <summary>
        /// 自动关闭的时长（ms 毫秒）
        /// </summary>
        /// 默认是5秒
        private int _autoCloseDelay = 5000;

        /// <summary>
        /// 显示动画延续时间
        /// </summary>
        private int _effectTime = 150;

        /// <summary>
        /// 消失动画时效
        /// </summary>
        private int _effectTimeExit = 150;

        /// <summary>
        /// 显示样式常量
        /// </summary>
        private int _effectStyle = FormEffectStyle.Activate;

        /// <summary>
        /// 消失样式常量
        /// </summary>
        private int _effectStyleExit = FormEffectStyle.Hide;

        /// <summary>
        /// 定时器，用于满足指定的时间后自动关闭该窗体
        /// </summary>
        private Timer _timerForClose;

        /// <summary>
        /// 是否自动关闭
        /// </summary>
        private bool _autoClose;
        #endregion

        #region 构造函数

        /// <summary>
        /// 初始化FrmTipBox类的新实例
        /// </summary>
        public FrmTipBox()
        {
            InitializeComponent();

            // The timer is created disabled and is started only in the Load handler when AutoClose
            // is true, so a form with AutoClose false never closes by itself.
            _timerForClose = new Timer();
            _timerForClose.Enabled = false;
            _timerForClose.Tick += new EventHandler(_timerForClose_Tick);
        }

        #endregion

        #region 自动关闭类的实例
        /// <summary>
        /// 定时到达后关闭窗体
        /// </summary>
        private void _timerForClose_Tick(object sender, EventArgs e)
        {
            // Disabling the timer before disposing it stops any further ticks, so Close runs once.
            // Close then raises FormClosing and the exit animation.
            _timerForClose.Enabled = false;
            _timerForClose.Dispose();
            this.Close();
        }
        #endregion

        #region 对外公开的接口

        /// <summary>
        /// 显示的提示信息
        /// </summary>
        /// <value>The MSG.</value>
        public string Msg
        {
            // Write-only. The value reaches the label only in Load, so setting it after the form
            // has loaded does not change the shown text.
            set { _msg = value; }
        }

        /// <summary>
        /// 自动关闭间隔时间（整数）
        /// </summary>
        /// <value>The times.</value>
        public int AutoCloseDelay
        {
            get { return _autoCloseDelay; }
            set
            {
                // Delays under one second are raised to 1000 ms: setting 300 stores 1000, while
                // 2000 is kept as is. Nothing caps large values.
                if (value < 1000)//小于1秒
                {
                    value = 1000;//自动设置为1秒
                }
                _autoCloseDelay = value;
            }
        }

        /// <summary>
        /// 是否自动关闭窗体
        /// </summary>
        /// <value><c>true</c> 自动关闭窗体; otherwise, <c>false</c>.</value>
        public bool AutoClose
        {
            get { return _autoClose; }
            set { _autoClose = value; }
        }

        /// <summary>
        /// 显示动画延续时间
        /// </summary>
        /// <value>The time of the effect.</value>
        public int EffectTime
        {
            get { return _effectTime; }
            set { _effectTime = value; }
        }

        /// <summary>
        /// 消失动画延续时间
        /// </summary>
        /// <value>The time of the effect exit.</value>
        public int EffectTimeExit
        {
            get { return _effectTimeExit; }
            set { _effectTimeExit = value; }
        }

        /// <summary>
        /// 显示动画样式
        /// </summary>
        /// <value>The effect style.</value>
        public int EffectStyle
        {
            get { return _effectStyle; }
            set { _effectStyle = value; }
        }

        /// <summary>
        /// 消失动画样式
        /// </summary>
        /// <value>The effect style exit.</value>
        public int EffectStyleExit
        {
            get { return _effectStyleExit; }
            set { _effectStyleExit = value; }
        }
        #endregion

        #region 事件处理

        /// <summary>
        /// 窗体将要关闭时的事件
        /// </summary>
        private void FrmTipBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Plays the exit animation on the form's handle with the exit duration and style
            // before the close completes; the close is not cancelled here.
            FormDisplayCtrl.AnimateWinForm(this.Handle, _effectTimeExit, _effectStyleExit);
        }

        /// <summary>
        /// 当窗体加载的时候
        /// </summary>
        private void FrmTipBox_Load(object sender, EventArgs e)
        {

            if (_autoClose)//如果自动关闭
            {
                // Interval takes the already clamped delay, so the tick, and the close, come at
                // least one second after load, or 5000 ms by default.
                _timerForClose.Interval = _autoCloseDelay;
                _timerForClose.Enabled = true;
                _timerForClose.Start();//时间到会自动关闭
            }
            // The text is set before the show animation, so the message is already in place when
            // the form appears.
            this.lblMsg.Text = _msg;//窗体显示的信息
            //显示动画
            FormDisplayCtrl.AnimateWinForm(this.Handle, _effectTime, _effectStyle);
        }

        /// <summary>
        /// 关闭按钮事件处理
        /// </summary> 	
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Uses the same Close path as the timer, so the exit animation also plays when the
            // user closes the form by hand.
            this.Close();
        }
        #endregion
    }

}
