/*
 * Builds a fixed-size modal message dialog in code: an icon on the left, the message beside it,
 * and a bottom panel of buttons. Setting BoxType rebuilds the buttons. Each button carries its
 * DialogResult, so clicking it closes the modal form and ShowDialog returns that result. Setting
 * BoxIcon swaps the picture. Button captions come from the shared language dictionary under the
 * StrKeys name, with a built-in Chinese caption when the key is absent. The constructor sets
 * BoxType to OK, so a box shown without further setup still has one button.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IPCCommon.Localization;

namespace IPCCommon
{
    /// <summary>
    /// MsgBox 使用的模态提示框：消息、标题、按钮组和图标，ShowDialog 返回按下的按钮。
    /// 按钮文字取 StrRes 中 StrKeys 的键，语言文件未加载时用中文缺省值。
    /// </summary>
    public class FrmBox : IPCForm
    {
        private readonly Label _lblMsg = new Label();
        private readonly PictureBox _picIcon = new PictureBox();
        private readonly FlowLayoutPanel _pnlButtons = new FlowLayoutPanel();

        public FrmBox(string msg)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(360, 150);
            // The icon sits at the left, 32 pixels square, and the label fills the space to its
            // right above the button panel.
            _picIcon.SetBounds(16, 20, 32, 32);
            _lblMsg.SetBounds(60, 20, 284, 80);
            _lblMsg.Text = msg;
            _pnlButtons.Dock = DockStyle.Bottom;
            _pnlButtons.Height = 40;
            // The first button added sits at the right edge, and each later one goes to its left.
            _pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            Controls.AddRange(new Control[] { _picIcon, _lblMsg, _pnlButtons });
            BoxType = MessageBoxButtons.OK;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        private MessageBoxButtons _boxType;
        public MessageBoxButtons BoxType
        {
            get { return _boxType; }
            set
            {
                _boxType = value;
                // Cleared first so that each assignment replaces the buttons instead of adding to
                // them.
                _pnlButtons.Controls.Clear();
                switch (value)
                {
                    case MessageBoxButtons.OKCancel: AddButtons(DialogResult.OK, DialogResult.Cancel); break;
                    case MessageBoxButtons.AbortRetryIgnore: AddButtons(DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore); break;
                    case MessageBoxButtons.YesNoCancel: AddButtons(DialogResult.Yes, DialogResult.No, DialogResult.Cancel); break;
                    case MessageBoxButtons.YesNo: AddButtons(DialogResult.Yes, DialogResult.No); break;
                    case MessageBoxButtons.RetryCancel: AddButtons(DialogResult.Retry, DialogResult.Cancel); break;
                    // OK and any value not listed get a single OK button.
                    default: AddButtons(DialogResult.OK); break;
                }
            }
        }

        private MessageBoxIcon _boxIcon;
        public MessageBoxIcon BoxIcon
        {
            get { return _boxIcon; }
            set
            {
                _boxIcon = value;
                // Hand and Stop share Error's value, Exclamation shares Warning's, and Asterisk
                // shares Information's, so those map too. None and any other value clear the
                // picture.
                Icon icon = null;
                switch (value)
                {
                    case MessageBoxIcon.Error: icon = SystemIcons.Error; break;
                    case MessageBoxIcon.Question: icon = SystemIcons.Question; break;
                    case MessageBoxIcon.Warning: icon = SystemIcons.Warning; break;
                    case MessageBoxIcon.Information: icon = SystemIcons.Information; break;
                }
                _picIcon.Image = icon == null ? null : icon.ToBitmap();
            }
        }

        private void AddButtons(params DialogResult[] results)
        {
            // 从右到左排列，因此倒序加入
            for (int i = results.Length - 1; i >= 0; i--)
            {
                // For YesNoCancel the loop adds Cancel, then No, then Yes; with the right-to-left
                // flow they read Yes, No, Cancel from left to right.
                Button btn = new Button { DialogResult = results[i], Text = Caption(results[i]) };
                _pnlButtons.Controls.Add(btn);
                // The first result in the list, which is the leftmost button, answers Enter.
                if (i == 0) AcceptButton = btn;
                // The loop runs from last to first, so the lowest-index Cancel or No is assigned
                // last and wins. OKCancel maps Escape to Cancel and YesNoCancel maps it to No. A
                // lone OK button answers both Enter and Escape, and AbortRetryIgnore sets no
                // Escape button here.
                if (results[i] == DialogResult.Cancel || results[i] == DialogResult.No || results.Length == 1) CancelButton = btn;
            }
        }

        private static string Caption(DialogResult result)
        {
            StrKeys key;
            string text;
            switch (result)
            {
                case DialogResult.Yes: key = StrKeys.strYes; text = "是"; break;
                case DialogResult.No: key = StrKeys.strNo; text = "否"; break;
                case DialogResult.Cancel: key = StrKeys.strCancel; text = "取消"; break;
                case DialogResult.Retry: key = StrKeys.strRetry; text = "重试"; break;
                case DialogResult.Abort: key = StrKeys.strStop; text = "中止"; break;
                case DialogResult.Ignore: key = StrKeys.strIgnore; text = "忽略"; break;
                default: key = StrKeys.strOK; text = "确定"; break;
            }
            string value;
            // The key is the enum member's name, such as strYes, and Abort uses strStop.
            return LangMng.StrDictPublic.TryGetValue(key.ToString(), out value) ? value : text;
        }
    }
}
