/*
 * Lets a user query user log records by log type and time range, list them, and export the list to
 * an Excel file. Lang_Changing rebuilds the type combo box with an "all" entry at index 0 followed
 * by one entry per UserLogType value, each carrying that value in Tag; btnSearch_Click relies on
 * this layout. A search validates the range, builds a filter string, fetches TUserLog records
 * through DBHelper and fills one row per record. Export writes whatever rows the last search left
 * in the list.
 */
using System;
using System.Windows.Forms;
using Raltebex.DBInterface;
using IPCCommon;

namespace IPCReports
{
    public partial class UCUserLogReport : IPCCommon.IPCUC
    {
        public UCUserLogReport()
        {
            InitializeComponent();
            // StrDict lookups in this control use the dictionary keyed by UCReportWork's type
            // name.
            LangDictKey = typeof(UCReportWork).Name;
            // Formatting to a date-only string and parsing it back drops the time, so 14:30 on a
            // day becomes 00:00:00 of that day.
            dateTimeInputBegin.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));
            dateTimeInputEnd.Value = DateTime.Now;
        }

        protected override void Lang_Changing(object sender, EventArgs arg)
        {
            base.Lang_Changing(sender, arg);

            // The index is saved before clearing so the selection survives a language switch; the
            // items are rebuilt in the same order, and -1 (nothing selected yet) falls back to
            // "all".
            int select = cbLogType.SelectedIndex;
            cbLogType.Items.Clear();
            DevComponents.Editors.ComboItem cbTemp = new DevComponents.Editors.ComboItem();
            cbTemp.Text = StrDict["strAll"];
            cbLogType.Items.Add(cbTemp);
            foreach (var enumT in Enum.GetValues(typeof(UserLogType)))
            {
                cbTemp = new DevComponents.Editors.ComboItem();
                cbTemp.Text = IPCCommon.Localization.LangMng.StrDictLogType[enumT.ToString()];
                cbTemp.Tag = enumT;
                cbLogType.Items.Add(cbTemp);
            }
            cbLogType.SelectedIndex = select == -1 ? 0 : select;
            btnSearch.Text = IPCCommon.Localization.LangMng.StrDictPublic["strSearch"];

            colContent.Text = StrDict["colContent"];
            colDesc.Text = StrDict["colDesc"];
            colTime.Text = StrDict["colTime"];
            colUser.Text = StrDict["colUser"];
            colDevice.Text = StrDict["colDevice"];
            btnExport.Text = IPCCommon.Localization.LangMng.StrDictPublic["strExport"];
        }

        void btnSearch_Click(object sender, EventArgs e)
        {
            // Returning before the clear leaves the previous results visible when the range is
            // rejected.
            if (false == ValidateData())
            {
                return;
            }
            lvLog.Items.Clear();
            string DTBeginText = dateTimeInputBegin.Value.ToString("yyyy-MM-dd HH:mm:ss");
            string DTEndText = dateTimeInputEnd.Value.ToString("yyyy-MM-dd HH:mm:ss");
            string strSql = null;
            // Index 0 is the "all" entry, which has no Tag; any other entry's Tag holds a
            // UserLogType, cast here to its int value.
            if (cbLogType.SelectedIndex == 0)
            {
                strSql = string.Format("LogTime between #{0}# and #{1}# ", DTBeginText, DTEndText);
            }
            else
            {
                int logType = (int)(UserLogType)((DevComponents.Editors.ComboItem)cbLogType.SelectedItem).Tag;
                strSql = string.Format("LogTime between #{0}# and #{1}# and LogType={2}", DTBeginText, DTEndText
    , logType
    );
            }
            var list = DBHelper.GetRecords(
                      typeof(IPCEntity.TUserLog).Namespace
                     , IPCEntity.TUserLog.TableNameCns
                     , strSql
                     );
            for (int i = 0; i < list.Count; i++)
            {
                IPCEntity.TUserLog entity = (IPCEntity.TUserLog)list[i];
                ListViewItem item = new ListViewItem(entity.UserX);
                item.SubItems.Add(entity.LogTime.ToString("yyyy-MM-dd HH:mm:ss"));
                item.SubItems.Add(IPCCommon.Localization.LangMng.StrDictLogType[((UserLogType)entity.LogType).ToString()]);
                // When IPCMng has no device for the ID, the raw device ID is shown instead of a
                // name.
                IPCCommon.CoreObj.IPC ipc = IPCMng.GetIPC(entity.DeviceID);
                item.SubItems.Add(ipc == null ? entity.DeviceID : ipc.Entity.Namex);
                item.SubItems.Add(entity.Description);
                item.Tag = entity;
                lvLog.Items.Add(item);
            }
        }

        bool ValidateData()
        {
            bool result = true;
            // Equal times are rejected too, so the begin time must be strictly earlier than the
            // end time.
            if (dateTimeInputBegin.Value >= dateTimeInputEnd.Value)
            {
                MsgBox.Warning(IPCCommon.Localization.LangMng.StrDictPublic["msgTimeParamError"]);
                result = false;
            }
            return result;
        }

        private void UCUserLogReport_Load(object sender, EventArgs e)
        {
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the dialog or the export is shown as a message and logged
                // instead of propagating to the caller.
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "excel2003(*.xls)|*.xls|excel(*.xlsx)|*.xlsx";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    StaticRes.ListViewtoExcel(lvLog, sfd.FileName);
                }
            }
            catch (Exception ee)
            {
                StaticRes.PrintMsg("", ee.Message, true);
                LogHelper.Error(ee);
            }
        }
    }
}
