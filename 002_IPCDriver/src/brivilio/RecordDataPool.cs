/*
 * Keeps Record sessions in a static list guarded by one lock and keyed by oXmlLogin.deviceid.
 */
using System.Collections.Generic;
using System.Linq;

namespace IPCDriver.brivilio
{
    /// <summary>
    /// Static pool of Record sessions, one per deviceid, like RealVideoDataPool.
    /// </summary>
    public class RecordDataPool
    {
        static object m_Lock = new object();

        static List<Record> RecordList = new List<Record>();

        public static void Add(Record oRecord)
        {
            lock (m_Lock)
            {
                // Any session already stored for the same deviceid is dropped first, so each
                // device has at most one entry and the newest wins.
                RecordList.RemoveAll(m => m.oXmlLogin.deviceid == oRecord.oXmlLogin.deviceid);
                RecordList.Add(oRecord);
            }
        }

        public static Record GetRecord(string Did)
        {
            lock (m_Lock)
            {
                // Returns null when no session has that deviceid.
                return RecordList.FirstOrDefault(m => m.oXmlLogin.deviceid == Did);
            }
        }
    }
}
