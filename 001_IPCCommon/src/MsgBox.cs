/*
 * Shows modal message dialogs through FrmBox, with one pair of overloads per button set: the
 * one-argument form uses DefaultTitle and the other takes an explicit title. Each pair has a
 * Single twin that takes a key and returns DialogResult.None instead of opening a second dialog
 * while one with the same key is still open. The key is registered in a shared dictionary before
 * the dialog opens and removed after it closes. TipBox is the only non-modal display and returns
 * at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Xml.Serialization;
namespace IPCCommon
{
    /// <summary>
    /// 消息对话框类
    /// </summary>
    public static class MsgBox
    {
        #region 属性
        /// <summary>
        /// Used as the title by every overload without a title argument, including Exp; it is an
        /// empty string until the application assigns it.
        /// </summary>
        private static string defaultTitle = string.Empty;
        public static string DefaultTitle
        {
            get { return defaultTitle; }
            set { defaultTitle = value; }
        }
        private static Form _owner;
        public static Form Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
        #endregion

        #region 方法------提示框消息

        /// <summary>
        /// Information dialog with a single OK button and the Asterisk icon; it blocks until the
        /// user closes it, then returns the button chosen.
        /// </summary>
        public static DialogResult OK(string msg)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = DefaultTitle;
            box.BoxType = MessageBoxButtons.OK;
            box.BoxIcon = MessageBoxIcon.Asterisk;
            return box.ShowDialog();
        }
        public static DialogResult OK(string msg, string title)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = title;
            box.BoxType = MessageBoxButtons.OK;
            box.BoxIcon = MessageBoxIcon.Asterisk;
            return box.ShowDialog();
        }

        #region 带Key
        /// <summary>
        /// Keys of the Single dialogs currently on screen; only the keys matter, and the values are
        /// always null. ShowDialog runs its own message loop, so timers or other UI events can call
        /// a Single method again while the first dialog is open, and this set is what stops the
        /// duplicate.
        /// </summary>
        private static Dictionary<string, object> _singleMsgBox = new Dictionary<string, object>();
        /// <summary>
        /// Example: a timer that calls OKSingle("net", ...) every second while the first dialog is
        /// open gets DialogResult.None at once, and the first call after the user presses OK shows
        /// a new dialog.
        /// </summary>
        public static DialogResult OKSingle(string singleKey, string msg)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }
            DialogResult result = OK(msg);
            // Removing the key after the dialog closes lets the same key show a dialog again
            // later.
            _singleMsgBox.Remove(singleKey);
            return result;
        }
        /// <summary>
        /// Same key guard as above, with an explicit title.
        /// </summary>
        public static DialogResult OKSingle(string singleKey, string msg, string title)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }
            DialogResult result = OK(msg, title);
            _singleMsgBox.Remove(singleKey);
            return result;
        }
        #endregion



        /// <summary>
        /// OK and Cancel buttons with the Asterisk icon; the result is whatever FrmBox reports for
        /// the button that closed it.
        /// </summary>
        public static DialogResult OkCancel(string msg)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = DefaultTitle;
            box.BoxType = MessageBoxButtons.OKCancel;
            box.BoxIcon = MessageBoxIcon.Asterisk;
            return box.ShowDialog();
        }
        public static DialogResult OkCancel(string msg, string title)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = title;
            box.BoxType = MessageBoxButtons.OKCancel;
            box.BoxIcon = MessageBoxIcon.Asterisk;
            return box.ShowDialog();
        }

        #region 带Key
        /// <summary>
        /// A caller that gets DialogResult.None here saw no dialog at all, so None must be read as
        /// neither OK nor Cancel.
        /// </summary>
        public static DialogResult OkCancelSingle(string singleKey, string msg)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }

            DialogResult result = OkCancel(msg);
            _singleMsgBox.Remove(singleKey);
            return result;
        }
        public static DialogResult OkCancelSingle(string singleKey, string msg, string title)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }
            DialogResult result = OkCancel(msg, title);
            _singleMsgBox.Remove(singleKey);
            return result;
        }
        #endregion

        /// <summary>
        /// Yes and No buttons with the Question icon; this pair and YesNoCancel are the only ones
        /// that use the Question icon.
        /// </summary>
        public static DialogResult YesNo(string msg)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = DefaultTitle;
            box.BoxType = MessageBoxButtons.YesNo;
            box.BoxIcon = MessageBoxIcon.Question;
            return box.ShowDialog();
        }
        public static DialogResult YesNo(string msg, string title)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = title;
            box.BoxType = MessageBoxButtons.YesNo;
            box.BoxIcon = MessageBoxIcon.Question;
            return box.ShowDialog();
        }

        #region 带Key
        /// <summary>
        /// Key guard as in OKSingle; a None result means another dialog under the same key is still
        /// waiting for an answer.
        /// </summary>
        public static DialogResult YesNoSingle(string singleKey, string msg)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }

            DialogResult result = YesNo(msg);
            _singleMsgBox.Remove(singleKey);
            return result;
        }
        public static DialogResult YesNoSingle(string singleKey, string msg, string title)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }
            DialogResult result = YesNo(msg, title);
            _singleMsgBox.Remove(singleKey);
            return result;
        }
        #endregion

        /// <summary>
        /// Three-way question that separates No from Cancel, so a caller can act differently on
        /// each.
        /// </summary>
        public static DialogResult YesNoCancel(string msg)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = DefaultTitle;
            box.BoxType = MessageBoxButtons.YesNoCancel;
            box.BoxIcon = MessageBoxIcon.Question;
            return box.ShowDialog();
        }
        public static DialogResult YesNoCancel(string msg, string title)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = title;
            box.BoxType = MessageBoxButtons.YesNoCancel;
            box.BoxIcon = MessageBoxIcon.Question;
            return box.ShowDialog();
        }

        #region 带Key
        /// <summary>
        /// Keyed three-way question; only the first caller for a key gets Yes, No or Cancel while
        /// the dialog is open.
        /// </summary>
        public static DialogResult YesNoCancelSingle(string singleKey, string msg)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }

            DialogResult result = YesNoCancel(msg);
            _singleMsgBox.Remove(singleKey);
            return result;
        }
        public static DialogResult YesNoCancelSingle(string singleKey, string msg, string title)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }
            DialogResult result = YesNoCancel(msg, title);
            _singleMsgBox.Remove(singleKey);
            return result;
        }
        #endregion

        /// <summary>
        /// Three buttons with the Exclamation icon, the same icon used by RetryCancel and Warning.
        /// </summary>
        public static DialogResult AbortRetryIgnore(string msg)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = DefaultTitle;
            box.BoxType = MessageBoxButtons.AbortRetryIgnore;
            box.BoxIcon = MessageBoxIcon.Exclamation;
            return box.ShowDialog();
        }
        public static DialogResult AbortRetryIgnore(string msg, string title)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = title;
            box.BoxType = MessageBoxButtons.AbortRetryIgnore;
            box.BoxIcon = MessageBoxIcon.Exclamation;
            return box.ShowDialog();
        }

        #region 带Key
        /// <summary>
        /// The chosen button, possibly Retry, is returned only after the key is released, so a
        /// caller that retries and fails again can show the same keyed dialog anew.
        /// </summary>
        public static DialogResult AbortRetryIgnoreSingle(string singleKey, string msg)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }

            DialogResult result = AbortRetryIgnore(msg);
            _singleMsgBox.Remove(singleKey);
            return result;
        }
        public static DialogResult AbortRetryIgnoreSingle(string singleKey, string msg, string title)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }
            DialogResult result = AbortRetryIgnore(msg, title);
            _singleMsgBox.Remove(singleKey);
            return result;
        }
        #endregion

        /// <summary>
        /// Two-button form of AbortRetryIgnore with the same Exclamation icon.
        /// </summary>
        public static DialogResult RetryCancel(string msg)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = DefaultTitle;
            box.BoxType = MessageBoxButtons.RetryCancel;
            box.BoxIcon = MessageBoxIcon.Exclamation;
            return box.ShowDialog();
        }
        public static DialogResult RetryCancel(string msg, string title)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = title;
            box.BoxType = MessageBoxButtons.RetryCancel;
            box.BoxIcon = MessageBoxIcon.Exclamation;
            return box.ShowDialog();
        }

        #region 带Key
        /// <summary>
        /// Key guard as above; None means the dialog for this key is already open, not that the
        /// user cancelled.
        /// </summary>
        public static DialogResult RetryCancelSingle(string singleKey, string msg)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }
            DialogResult result = RetryCancel(msg);
            _singleMsgBox.Remove(singleKey);
            return result;
        }
        public static DialogResult RetryCancelSingle(string singleKey, string msg, string title)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }
            DialogResult result = RetryCancel(msg, title);
            _singleMsgBox.Remove(singleKey);
            return result;
        }
        #endregion

        /// <summary>
        /// OK-only dialog like OK and Warning, told apart from them only by the Hand icon.
        /// </summary>
        public static DialogResult Error(string msg)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = DefaultTitle;
            box.BoxType = MessageBoxButtons.OK;
            box.BoxIcon = MessageBoxIcon.Hand;
            return box.ShowDialog();
        }
        public static DialogResult Error(string msg, string title)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = title;
            box.BoxType = MessageBoxButtons.OK;
            box.BoxIcon = MessageBoxIcon.Hand;
            return box.ShowDialog();
        }

        #region 带Key
        /// <summary>
        /// Repeated errors reported under one key while the dialog is open produce a single dialog;
        /// every other call returns None.
        /// </summary>
        public static DialogResult ErrorSingle(string singleKey, string msg)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }
            DialogResult result = Error(msg);
            _singleMsgBox.Remove(singleKey);
            return result;
        }
        public static DialogResult ErrorSingle(string singleKey, string msg, string title)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }
            DialogResult result = Error(msg, title);
            _singleMsgBox.Remove(singleKey);
            return result;
        }
        #endregion

        /// <summary>
        /// OK button with the Exclamation icon; it differs from Error only in the icon.
        /// </summary>
        public static DialogResult Warning(string msg)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = DefaultTitle;
            box.BoxType = MessageBoxButtons.OK;
            box.BoxIcon = MessageBoxIcon.Exclamation;
            return box.ShowDialog();
        }
        public static DialogResult Warning(string msg, string title)
        {
            FrmBox box = new FrmBox(msg);
            box.Title = title;
            box.BoxType = MessageBoxButtons.OK;
            box.BoxIcon = MessageBoxIcon.Exclamation;
            return box.ShowDialog();
        }

        #region 带Key
        /// <summary>
        /// Keyed warning, guarded the same way as OKSingle.
        /// </summary>
        public static DialogResult WarningSingle(string singleKey, string msg)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }
            DialogResult result = Warning(msg);
            _singleMsgBox.Remove(singleKey);
            return result;


        }
        public static DialogResult WarningSingle(string singleKey, string msg, string title)
        {
            if (_singleMsgBox.ContainsKey(singleKey))
            {
                return DialogResult.None;
            }
            else
            {
                _singleMsgBox.Add(singleKey, null);
            }
            DialogResult result = Warning(msg, title);
            _singleMsgBox.Remove(singleKey);
            return result;

        }
        #endregion

        /// <summary>
        /// With debugOnly true, nothing is shown and None is returned. Otherwise only the
        /// exception's Message, without its type or stack, appears in an Error dialog titled with
        /// DefaultTitle. A null exp with debugOnly false throws when Message is read.
        /// </summary>
        public static DialogResult Exp(Exception exp, bool debugOnly)
        {
            if (!debugOnly)
            {
                return Error(exp.Message);
            }
            return DialogResult.None;
        }
        #endregion

        #region 方法------打印消息
        public static void PrintMsg(object info)
        {
        }
        #endregion
        #region 方法------提示框消息
        /// <summary>
        /// Non-modal notice docked in the bottom-right corner of the primary screen's working area.
        /// Show returns at once, and with autoClose true the form is told to close itself after
        /// delay.
        /// </summary>
        public static void TipBox(string msg, bool autoClose, int delay)
        {
            FrmTipBox tipBox = new FrmTipBox();
            tipBox.Msg = msg;
            tipBox.EffectTimeExit = 200;
            tipBox.EffectTime = 200;
            tipBox.AutoClose = autoClose;
            tipBox.AutoCloseDelay = delay;
            // The entry effect uses the AnimateWindow vertical-negative flag, which animates from
            // bottom to top; the exit effect combines the hide flag with the blend, slide and
            // center flags.
            tipBox.EffectStyle = (int)DevComponents.DotNetBar.eAnimateWindowFlags.AW_VER_NEGATIVE;
            tipBox.EffectStyleExit = (int)(DevComponents.DotNetBar.eAnimateWindowFlags.AW_HIDE | DevComponents.DotNetBar.eAnimateWindowFlags.AW_BLEND | DevComponents.DotNetBar.eAnimateWindowFlags.AW_SLIDE | DevComponents.DotNetBar.eAnimateWindowFlags.AW_CENTER);

            int x, y;

            // Subtracting the form size from the right and bottom edges places the form flush in
            // the corner. For example, a working area ending at 1920 by 1040 and a 300 by 150 box
            // give location 1620, 890. The working area excludes the taskbar, so the box sits
            // above it.
            x = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right - tipBox.Width;
            y = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom - tipBox.Height;
            tipBox.Location = new System.Drawing.Point(x, y);
            // A manual start position makes the form honour Location; the default start position
            // would ignore it.
            tipBox.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            tipBox.ShowInTaskbar = false;
            // TopMost keeps the notice above other windows, and leaving it out of the taskbar
            // stops it from showing as a separate application window.
            tipBox.TopMost = true;

            tipBox.Show();
        }
        #endregion


        public static void DebugMsgBox(string msg)
        {
        }
    }
}
