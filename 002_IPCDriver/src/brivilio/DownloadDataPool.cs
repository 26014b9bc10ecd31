/*
 * Holds the static list of DownLoad objects that DownLoad adds in StartDownload and removes in
 * StopDownload. It answers lookups by DownloadId, by device id, or by device id with the current
 * file name. Each method filters the list with LINQ inside the lock. Removals copy matches into a
 * separate list first, and GetDownloadList hands back a copy, so no caller enumerates the shared
 * list itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IPCDriver;
using IPCDriver.Xml;
namespace IPCDriver.brivilio
{
    /// <summary>
    /// Process-wide registry of active downloads. Access is serialised by m_Lock.
    /// </summary>
    public class DownloadDataPool
    {
        static object m_Lock = new object();
        static List<DownLoad> DownLoadList = new List<DownLoad>();

        public static void Add(DownLoad oDownLoad)
        {
            // Evicts the device's earlier downloads before adding, so one device keeps at most one
            // pooled download. An evicted download is stopped, so none runs on out of reach.
            foreach (DownLoad old in GetDownloadList(oDownLoad.oXmlLogin.deviceid))
            {
                if (old != oDownLoad)
                {
                    old.StopDownload(new XmlDownloadControl { Control = new DownloadControl { value = 1 } });
                }
            }
            // Also drops oDownLoad itself if it was already listed; the lock block below puts it
            // back at the end.
            Remove(oDownLoad.oXmlLogin.deviceid);

            lock (m_Lock)
            {
                if (!DownLoadList.Contains(oDownLoad))
                {
                    DownLoadList.Add(oDownLoad);
                }
            }
        }
        public static void Remove(int DownloadId)
        {
            lock (m_Lock)
            {
                IEnumerable<DownLoad> query = DownLoadList.Where(m => m.DownloadId == DownloadId);
                if (query != null && query.Count() > 0)
                {
                    // Matches are copied out first, because removing from DownLoadList while the
                    // Where query enumerates it would throw InvalidOperationException.
                    List<DownLoad> ds = new List<DownLoad>();
                    foreach (DownLoad item in query)
                    {
                        ds.Add(item);
                    }

                    foreach (DownLoad item in ds)
                    {
                        DownLoadList.Remove(item);
                    }
                }

            }
        }
        /// <summary>
        /// Removes by device without stopping the downloads.
        /// </summary>
        public static void Remove(string Did)
        {

            lock (m_Lock)
            {
                IEnumerable<DownLoad> query = DownLoadList.Where(m => m.oXmlLogin.deviceid == Did);
                if (query != null && query.Count() > 0)
                {
                    List<DownLoad> ds = new List<DownLoad>();
                    foreach (DownLoad item in query)
                    {
                        ds.Add(item);
                    }

                    foreach (DownLoad item in ds)
                    {
                        DownLoadList.Remove(item);
                    }
                }

            }
        }

        /// <summary>
        /// Returns the first download with the id, or null when none matches.
        /// </summary>
        public static DownLoad GetDownLoad(int DownLoadId)
        {

            lock (m_Lock)
            {
                DownLoad ret = null;
                IEnumerable<DownLoad> query = DownLoadList.Where(m => m.DownloadId == DownLoadId);
                if (query != null && query.Count() > 0)
                {
                    ret = query.First();
                }

                return ret;
            }
        }
        public static DownLoad GetDownLoad(string Did, string fileName)
        {
            DownLoad ret = null;
            lock (m_Lock)
            {
                // CurDownFileName is set only once playback is requested, so a download still
                // waiting for its connection is not found by file name.
                IEnumerable<DownLoad> query = DownLoadList.Where(m => m.oXmlLogin.deviceid == Did && m.CurDownFileName == fileName);
                if (query != null && query.Count() > 0)
                {
                    ret = query.First();
                }
            }




            return ret;
        }
        public static List<DownLoad> GetDownloadList(string Did)
        {
            // Returns a new list, empty when the device has none.
            List<DownLoad> ret = new List<DownLoad>();

            lock (m_Lock)
            {

                IEnumerable<DownLoad> query = DownLoadList.Where(m => m.oXmlLogin.deviceid == Did);
                ret = query.ToList();
            }
            return ret;
        }
    }
}
