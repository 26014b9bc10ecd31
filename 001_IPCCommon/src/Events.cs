/*
 * Static event hub for device, stream, recording, talk and video-cell notifications. Components
 * subscribe to an event here, and any code can raise it through the matching On method, so
 * publishers and listeners never hold references to each other. Each On method first checks for
 * subscribers, so raising an event that nobody listens to does nothing. Handlers run synchronously
 * on the thread that called the On method.
 */
using System;
using IPCDriver.Xml;
using IPCCommon.CoreObj;
using System.Windows.Forms;

namespace IPCCommon
{
    public static class Events
    {
        public static event DVoidIPCCallbackEventHandler IPCCallback;
        /// <summary>
        /// Passes the XML head, device, body text and both user-data integers unchanged to every
        /// subscriber.
        /// </summary>
        public static void OnIPCCallback(XmlEventHead head, IPC ipc, string bodyxml,
            IPCDriver.XmlDataType bodyXmlType, int nUserData1, int nUserData2)
        {
            if (IPCCallback != null)
            {
                IPCCallback(head,ipc, bodyxml,bodyXmlType,nUserData1,nUserData2);
            }
        }

        public static event EventHandler DeviceListChanged;//设备列表变化
        /// <summary>
        /// Raised with a null sender and null arguments, so handlers must not read either one.
        /// </summary>
        public static void OnDeviceListChanged()
        {
            if (DeviceListChanged != null)
            {
                DeviceListChanged(null, null);
            }
        }
        public static event EventHandler IPCStatusChanged;//监控设备工作状态改变
        public static void OnIPCStatusChanged(object sender, EventArgs arg)
        {
            if (IPCStatusChanged != null)
            {
                IPCStatusChanged(sender, arg);
            }
        }

        public static event DVoidIPCEventHandler IPCPlayingChanged;//监控设备实时流状态发生变化
        public static void OnIPCPlayingChanged(IPC ipc)
        {
            if (IPCPlayingChanged != null)
            {
                IPCPlayingChanged(ipc);
            }
        }

        public static event EventHandler IPCRecordingChanged;//监控设备录像状态发生变化
        public static void OnIPCRecordingChanged(object sender, EventArgs arg)
        {
            if (IPCRecordingChanged != null)
            {
                IPCRecordingChanged(sender, arg);
            }
        }

        public static event EventHandler IPCTalkingChanged;//监控设备对讲状态发生变化
        public static void OnIPCTalkingChanged(object sender, EventArgs arg)
        {
            if (IPCTalkingChanged != null)
            {
                IPCTalkingChanged(sender, arg);
            }
        }
        /// <summary>
        /// Passes the selected live-view cell as is, so a null cell reaches handlers unchanged.
        /// </summary>
        public static event DVoidVideoCellSelectedChanged LiveVideoCellSelectedChanged;
        public static void OnLiveVideoCellSelectedChanged(UCVideoCell cell)
        {
            if (LiveVideoCellSelectedChanged != null)
            {
                LiveVideoCellSelectedChanged(cell);
            }
        }
    }
}
