using System;
using System.IO;
using IPCCommon;
using Raltebex.DBInterface;

namespace IPCTests
{
    /// <summary>
    /// Small data files the code reads from its program folder (the test folder), and a new database.
    /// </summary>
    public static class TestFiles
    {
        public static string AppPath { get { return StaticRes.AppPath; } }

        public static void Write(string relative, string text)
        {
            string path = Path.Combine(AppPath, relative.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        static TestFiles()
        {
            Write(@"xml\Initialize\Initialize.xml", "<config><serverlist><server>" +
                "<host key=\"HJ\" company=\"1\">127.0.0.1</host><host key=\"BV\" company=\"3\">TESTKEY</host>" +
                "</server></serverlist><record><root>" + Path.Combine(AppPath, "records") + "</root></record></config>");
            Write(@"res\localization\Localization.xml", "<Langs><CurLang>CHS</CurLang><Items>" +
                "<LangItem Name=\"CHS\" Desc=\"简体中文 [CHS]\"/><LangItem Name=\"ENG\" Desc=\"English [ENG]\"/></Items></Langs>");
            Write(@"res\localization\Lang_CHS.xml", Lang("用户", "全部", "打开视频"));
            Write(@"res\localization\Lang_ENG.xml", Lang("User", "All", "Open video"));
            IPCCommon.Localization.LangMng.Load();
        }

        static string Lang(string user, string all, string open)
        {
            return "<lang><unit Name=\"StrRes\"><str key=\"strSearch\" value=\"S\"/><str key=\"strExport\" value=\"E\"/>" +
                "<str key=\"msgTimeParamError\" value=\"time\"/><str key=\"strOK\" value=\"OK\"/></unit>" +
                "<unit Name=\"LogTypeItems\"><str key=\"Login\" value=\"in\"/><str key=\"Logout\" value=\"out\"/>" +
                "<str key=\"OpenRealVideo\" value=\"" + open + "\"/></unit>" +
                "<unit Name=\"UCReportWork\"><str key=\"strAll\" value=\"" + all + "\"/><str key=\"colContent\" value=\"c\"/>" +
                "<str key=\"colDesc\" value=\"d\"/><str key=\"colTime\" value=\"t\"/><str key=\"colUser\" value=\"" + user + "\"/>" +
                "<str key=\"colDevice\" value=\"dev\"/></unit></lang>";
        }

        /// <summary>Makes the language files (once) and points the database at a new file.</summary>
        public static void NewDatabase()
        {
            string file = Path.Combine(AppPath, "db", Guid.NewGuid().ToString("N") + ".db");
            DBHelper.DBFile = file;
        }

        public static void Sql(string sql)
        {
            using (var conn = DBHelper.Open())
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }
    }
}
