using System.Windows.Forms;

namespace IPCReports
{
    /// <summary>
    /// 报表页：显示用户日志报表。其语言单元 UCReportWork 也供 UCUserLogReport 使用。
    /// </summary>
    public class UCReportWork : IPCCommon.IPCUC
    {
        public UCReportWork()
        {
            UserLogReport = new UCUserLogReport { Dock = DockStyle.Fill };
            Controls.Add(UserLogReport);
        }

        /// <summary>
        /// 用户日志报表
        /// </summary>
        public UCUserLogReport UserLogReport { get; private set; }
    }
}
