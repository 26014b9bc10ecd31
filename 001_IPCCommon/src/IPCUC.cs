/*
 * Gives user controls a language hook. On load, a control applies its texts once through
 * Lang_Changing and then subscribes to the static LangMng.LangChanged event, which may fire on
 * another thread and is reposted to the UI thread. Dispose removes the subscription. IPCForm only
 * sets forms to center on their parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IPCCommon.Localization;

namespace IPCCommon
{
    /// <summary>
    /// 多语言控件基类：加载时和加载后每次切换语言时调用 Lang_Changing，StrDict 取 LangDictKey 单元的字符串。
    /// </summary>
    public class IPCUC : UserControl
    {
        private string _langDictKey;

        /// <summary>
        /// 语言单元名，缺省为控件的类型名
        /// </summary>
        public string LangDictKey
        {
            // Setting null restores the default, so UCReportWork, for example, reads the unit
            // UCReportWork.
            get { return _langDictKey ?? GetType().Name; }
            set { _langDictKey = value; }
        }

        /// <summary>
        /// 当前语言中本控件的字符串（每次重新读取，切换语言后即为新语言）
        /// </summary>
        public Dictionary<string, string> StrDict
        {
            get { return LangMng.GetStringResource(LangDictKey); }
        }

        protected virtual void Lang_Changing(object sender, EventArgs arg)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Applied before subscribing so the first texts are in place when the control appears.
            Lang_Changing(this, e);
            LangMng.LangChanged += LangMng_LangChanged;
        }

        private void LangMng_LangChanged(object sender, EventArgs e)
        {
            if (IsDisposed) return;
            // BeginInvoke queues the call on the UI thread and returns without waiting.
            if (InvokeRequired) BeginInvoke(new EventHandler(Lang_Changing), sender, e);
            else Lang_Changing(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // A static event holds its handlers, so without this a disposed control would stay
            // referenced and keep receiving language changes.
            if (disposing) LangMng.LangChanged -= LangMng_LangChanged;
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// 程序窗口基类
    /// </summary>
    public class IPCForm : Form
    {
        public IPCForm()
        {
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
