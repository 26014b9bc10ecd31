/*
 * Process-wide registry of RealVideo sessions, held in one static list and guarded by a single
 * lock object. Entries are found by login device ID or by RealVideoId. Lookups return the first
 * match or null, and Remove deletes every match for a device. IPCCam360Api routes each device
 * request through GetRealVideo(string).
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IPCDriver.brivilio
{
    public class RealVideoDataPool
    {
        /// <summary>
        /// 对象操作锁
        /// </summary>
        static object m_Lock = new object();

        /// <summary>
        /// 缓冲
        /// </summary>
        static List<RealVideo> RealVideoList = new List<RealVideo>();


        public static void Add(RealVideo oRealVideo)
        {
            // Removing first enforces one session per device. Remove runs under the same lock as the
            // add, so two concurrent Adds for the same device leave one session.
            lock (m_Lock)
            {
                // Remove takes the same lock again. C# lock is reentrant on the owning thread, so
                // this nested call does not deadlock.
                Remove(oRealVideo.oXmlLogin.deviceid);
                // Keeps the same object from being listed twice if Add is called repeatedly.
                if (!RealVideoList.Contains(oRealVideo))
                {
                    RealVideoList.Add(oRealVideo);
                }
            }
        }

        public static void Remove(string Did)
        {
            lock (m_Lock)
            {
                //如果该视频已存在
                var arryRealVideo = RealVideoList.Where(m => m.oXmlLogin.deviceid == Did);
                // Where is deferred, so Count() and the foreach each re-run the filter. Matches
                // are copied to ls first, because removing from RealVideoList while the query
                // enumerates it would throw InvalidOperationException.
                if (arryRealVideo != null && arryRealVideo.Count() > 0)
                {
                    List<RealVideo> ls = new List<RealVideo>();
                    foreach (var v in arryRealVideo)
                    {
                        ls.Add(v);
                    }
                    foreach (var v in ls)
                    {
                        RealVideoList.Remove(v);
                    }
                }
            }
        }


        /// <summary>
        /// Looks up a session by its RealVideoId rather than by device and returns null when none
        /// matches.
        /// </summary>
        public static RealVideo GetRealVideo(int RealVideoId)
        {
            RealVideo oRealVideo = null;

            lock (m_Lock)
            {
                //如果该视频已存在
                var arryRealVideo = RealVideoList.Where(m => m.RealVideoId == RealVideoId);
                if (arryRealVideo != null && arryRealVideo.Count() > 0)
                {
                    oRealVideo = arryRealVideo.First();
                }
            }

            return oRealVideo;
        }

        public static RealVideo GetRealVideo(string Did)
        {
            RealVideo oRealVideo = null;

            lock (m_Lock)
            {
                //如果该视频已存在
                var arryRealVideo = RealVideoList.Where(m => m.oXmlLogin.deviceid == Did );
                if (arryRealVideo != null && arryRealVideo.Count() > 0)
                {
                    // Sessions added through Add are unique per device, so First picks that
                    // session. The list keeps insertion order, so with several matches the
                    // earliest is returned.
                    oRealVideo = arryRealVideo.First();
                }
            }

            return oRealVideo;
        }
    }
}
