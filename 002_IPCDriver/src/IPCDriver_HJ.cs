/*
 * Implements IIPC by forwarding each request to exports of the native IPCClient.dll and casting
 * the returned int straight to ErrorCode. Init hands the library a configuration file path flagged
 * XML_File. It registers the event callback only when that succeeds. Every other method serializes
 * its Xml request object with GetXmlText and passes the text flagged XML_Stream. Several requests
 * share one native entry, so the XML content tells them apart: VideoControl takes close, capture,
 * record, sound and OSD requests, and RemoteReplay_Control takes stop, capture, record and sound.
 * Device search goes through the separate DeviceSearchF.dll, where InitDeviceSearchSDK has to run
 * before SearchDevice.
 */
using System.Runtime.InteropServices; // DLLImport
using IPCDriver.Xml;
using System.Xml.Serialization;
using IPCDriver.XmlDevCfg;
using IPCDriver.brivilio;

namespace IPCDriver
{
    public class IPCHJ : IIPC
    {
        #region init device sdks

        /// <summary>
        /// Every import below binds to this library name. The DLL is loaded on the first call, so a
        /// missing library appears as a DllNotFoundException at that call, not when IPCHJ is
        /// constructed.
        /// </summary>
        const string _dllName = "IPCClient.dll";
        bool _isDeviceSearchSDKInited = false;
        #region 
        /// <summary>
        /// CharSet.Unicode marshals each string argument as a UTF-16 pointer. Cdecl has to match
        /// how the native exports were built, or the stack is left unbalanced after each call.
        /// Every import returns an int that the wrapper methods cast to ErrorCode.
        /// </summary>
        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_Initialize(string xml, XmlDataType argType);

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_Uninitialize();

        /// <summary>
        /// The delegate is marshaled as a native function pointer, and the two ints are handed back
        /// to it as user data. The caller must keep the delegate referenced for as long as events
        /// can arrive, or the garbage collector may free it under the native side.
        /// </summary>
        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_SetEventCallback(IPCEventCallbackHandler pEventFunction, int nUserData1, int nUserData2);

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_Login(string szParameter, XmlDataType  eType);

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_Logout(string szParameter, XmlDataType  eType);

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_RequireVideo(string szParameter, XmlDataType  eType);

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_VideoControl(string szParameter, XmlDataType  eType);

        /// <summary>
        /// Head and body each carry their own XmlDataType, so the two parts are described
        /// separately.
        /// </summary>
        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        //头是xml指针
        //body可以为空,指针
        static extern int IPCClient_API_ControlDevice(string head, XmlDataType  headType, string body, XmlDataType  bodyType);

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_SearchFile(string szParameter, XmlDataType eType);

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_SearchDevice(string szParameter, XmlDataType eType);

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_RemoteReplay(string szParameter, XmlDataType eType);

        /// <summary>
        /// Same request as RemoteReplay, plus a position callback and two user-data ints that the
        /// native side passes back to that callback.
        /// </summary>
        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_RemoteReplay2(string szParameter, XmlDataType eType, ReplayPositionCallback pFunc, int nUserData1, int nUserData2);

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_RemoteReplay_Control(string szParameter, XmlDataType eType);
        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_Talk(string szParameter, XmlDataType eType);

        /// <summary>
        /// Download progress reuses the ReplayPositionCallback delegate type, with the same
        /// user-data pair as RemoteReplay2.
        /// </summary>
        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_DownloadFile(string szParameter, XmlDataType eType, ReplayPositionCallback pFunc, int nUserData1, int nUserData2);

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_DownloadFile_Control(string szParameter, XmlDataType eType);

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_Snapshot(string szParameter, XmlDataType eType, RemoteSnapCallback callback, int nUserData1, int nUserData2);

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern int IPCClient_API_DisplayZoom(string szParameter, XmlDataType eType);
        #endregion

        /// <summary>
        /// Reports HJ as the provider behind this IIPC implementation.
        /// </summary>
        public override IPCProvider IPCProvider
        {
            get
            {
                return IPCProvider.HJ;
            }
        }

        /// <summary>
        /// fileName is a path read by the native library (XML_File), unlike the XML text passed by
        /// every other method. If Initialize returns a failure code, the callback is never
        /// registered and that code is returned as is. The return value of SetEventCallback is
        /// discarded, so Init reports only the result of Initialize.
        /// </summary>
        public override ErrorCode Init(string fileName, IPCEventCallbackHandler eventCallback)
        {
            ErrorCode code = (ErrorCode)IPCClient_API_Initialize(fileName, XmlDataType.XML_File);
            if (code == ErrorCode.Succeed)
            {
                IPCClient_API_SetEventCallback(eventCallback, 0, 0);
            }
            return code;
            
        }

        public override ErrorCode UnInit()
        {
            // Releases native client state. The raw result is cast without being checked.
            int result = IPCClient_API_Uninitialize();
            return (ErrorCode)result;
        }
        //打开连接

        public override ErrorCode OpenDevice(XmlLogin xml)
        {
            // The login request travels as serialized XML text, and the native error code is
            // returned unchanged.
            ErrorCode Code = (ErrorCode)IPCClient_API_Login(xml.GetXmlText(), XmlDataType.XML_Stream);
            return Code;
        }

        public override ErrorCode CloseDevice(XmlLogout xml)
        {
           // XmlLogout carries the device ID obtained from the login, which identifies the session
           // to close.
           ErrorCode Code = (ErrorCode)IPCClient_API_Logout(xml.GetXmlText(), XmlDataType.XML_Stream);
           return Code;
        }

        //打开实时影像

        public override ErrorCode RealVideoStart(XmlRequestVideo xml)
        {
            ErrorCode code = (ErrorCode)IPCClient_API_RequireVideo(xml.GetXmlText(), XmlDataType.XML_Stream);
            return code;
        }

        //关闭实时影像

        public override ErrorCode RealVideoStop(XmlRealVideoClose xml)
        {
            // VideoControl is the shared entry for close, capture, record, sound and OSD requests.
            // Only the serialized XML distinguishes them, so the Xml type chosen by the caller
            // decides the operation.
            int nResult = IPCClient_API_VideoControl(xml.GetXmlText(), XmlDataType.XML_Stream);
            return (ErrorCode)nResult;
        }
        //设备抓图

        public override ErrorCode RealCapture(XmlRealCaptureControl xml)
        {
            // Same native entry as RealVideoStop; the capture XML selects the operation.
            int nResult = IPCClient_API_VideoControl(xml.GetXmlText(), XmlDataType.XML_Stream);
            return (ErrorCode)nResult;
        }
        //开启设备录像

        public override ErrorCode RealRecordControl(XmlRealRecordControl xml)
        {
            int nResult = IPCClient_API_VideoControl(xml.GetXmlText(), XmlDataType.XML_Stream);
            return (ErrorCode)nResult;
        }
        public override ErrorCode RealSoundControl(XmlRealSoundControl xml)
        {
            // Sound on/off is routed through the same VideoControl entry.
            int nResult = IPCClient_API_VideoControl(xml.GetXmlText(), XmlDataType.XML_Stream);
            return (ErrorCode)nResult;
        }
        public override ErrorCode RealTalk(XmlTalk xml)
        {
            // Intercom uses its own native entry, not VideoControl.
            int nResult = IPCClient_API_Talk(xml.GetXmlText(), XmlDataType.XML_Stream);
            return (ErrorCode)nResult;
        }
        public override ErrorCode RealOSDControl(XmlVideoOSDControl xml)
        {
            int nResult = IPCClient_API_VideoControl(xml.GetXmlText(), XmlDataType.XML_Stream);
            return (ErrorCode)nResult;
        }
     

        public override ErrorCode Replay(XmlReplay xml)
        {
            // Replay without progress reporting. ReplayEx is the variant that passes a position
            // callback.
            int nResult = IPCClient_API_RemoteReplay(xml.GetXmlText(), XmlDataType.XML_Stream);
            return (ErrorCode)nResult;
        }

        public override ErrorCode ReplayEx(XmlReplay xml, ReplayPositionCallback progressCallback, int userData1, int userData2)
        {
            // progressCallback and both user-data values are passed through unchanged. The
            // delegate must stay referenced while replay runs.
            int nResult = IPCClient_API_RemoteReplay2(xml.GetXmlText(), XmlDataType.XML_Stream, progressCallback, userData1, userData2);
            return (ErrorCode)nResult;
        }
        public override ErrorCode ReplayStop(XmlReplayClose xml)
        {
            // RemoteReplay_Control is shared by stop, capture, record and sound during replay,
            // each chosen by its XML content.
            int nResult = IPCClient_API_RemoteReplay_Control(xml.GetXmlText(), XmlDataType.XML_Stream);
            return (ErrorCode)nResult;
        }

        public override ErrorCode ReplayCaptureControl(XmlReplayCapture xml)
        {
            int nResult = IPCClient_API_RemoteReplay_Control(xml.GetXmlText(), XmlDataType.XML_Stream);
            return (ErrorCode)nResult;
        }

        public override ErrorCode ReplayRecordControl(XmlReplayRecord xml)
        {
            int nResult = IPCClient_API_RemoteReplay_Control(xml.GetXmlText(), XmlDataType.XML_Stream);
            return (ErrorCode)nResult;
        }
        public override ErrorCode ReplaySoundControl(XmlReplaySoundControl xml)
        {
            int nResult = IPCClient_API_RemoteReplay_Control(xml.GetXmlText(), XmlDataType.XML_Stream);
            return (ErrorCode)nResult;
        }

        /// <summary>
        /// 设备控制命令,符合IPC2中设备控制函数C#接口格式
        /// </summary>
        public override ErrorCode ControlDevice(XmlControlDevice headXml, string bodyXml)
        {
            // headXml is serialized, but bodyXml is passed as the raw string it arrives as. A null
            // body marshals as a null pointer, and both parts are flagged XML_Stream.
            ErrorCode code = (ErrorCode)IPCClient_API_ControlDevice(headXml.GetXmlText(), XmlDataType.XML_Stream, bodyXml, XmlDataType.XML_Stream);
            return code;
        }

        public override ErrorCode SearchRecordFile(XmlSearchRecordFile xml)
        {
            // The record-file search request is sent as XML text, and the native code is returned
            // unchanged.
            int nResult = IPCClient_API_SearchFile(xml.GetXmlText(), XmlDataType.XML_Stream);
            return (ErrorCode)nResult;
        }

        public override ErrorCode SearchDevice(XmlSearchDevice xml)
        {
            // The xml argument is not used here. The search relies on the settings and callback
            // installed earlier by InitDeviceSearchSDK.
            int nResult = DeviceSearchSDK.DeviceSearchF_API_Search();
            return (ErrorCode)nResult;
        }

        public override ErrorCode InitDeviceSearchSDK(XmlSearchDevice xml, DeviceSearchResultEventHandle callback)
        {
            // Serialized once; the same text configures the search library.
            string x = xml.GetXmlText();
            int nResult =DeviceSearchSDK.DeviceSearchF_API_Initialize(x, XmlDataType.XML_Stream);
            // The callback is set only after Initialize succeeds, so a failed Initialize is what
            // the caller gets. The callback delegate must stay referenced while searches can report
            // results.
            if (nResult == (int)ErrorCode.Succeed)
            {
                nResult =DeviceSearchSDK.DeviceSearchF_API_SetCallback(callback, 0, 0);
            }
            return (ErrorCode)nResult;

        }



        public override ErrorCode DownloadFile(XmlDownloadRecord xml, ReplayPositionCallback callback)
        {
            // User data is fixed at 0,0. The callback delegate must remain referenced until the
            // download stops reporting progress.
            int nResult = IPCClient_API_DownloadFile(xml.GetXmlText(), XmlDataType.XML_Stream, callback, 0, 0);
            ErrorCode code = (ErrorCode)nResult;
            return code;
        }

        public override ErrorCode DownloadRecordControl(XmlDownloadControl xml)
        {
            // Pause, stop and similar download commands go through a single control entry,
            // selected by the XML.
            int nResult = IPCClient_API_DownloadFile_Control(xml.GetXmlText(), XmlDataType.XML_Stream);
            return (ErrorCode)nResult;
        }

        //回调中info参数是xml对象，需要解析

        public override ErrorCode RemoteSnap(XmlRemoteSnap xml, RemoteSnapCallback callback)
        {
            string buf = xml.GetXmlText();
            // The callback is handed to native code with user data 0,0, so it must stay referenced
            // until the snapshot callback has fired.
            int nResult = IPCClient_API_Snapshot(buf, XmlDataType.XML_Stream, callback, 0, 0);
            return (ErrorCode)nResult;
        }


        public override ErrorCode DisplayZoom(DisplayZoom xml)
        {
            string x = xml.GetXmlText();
            // The zoom request is serialized and sent as XML text.
            int nResult = IPCClient_API_DisplayZoom(x, XmlDataType.XML_Stream);
            return (ErrorCode)nResult;
        }
        private void InitDeviceSearchSDK(XmlSearchDevice xml)
        {
            if (_isDeviceSearchSDKInited)
            {
                return;
            }
            _isDeviceSearchSDKInited = true;
        }
        #endregion
    }

    /// <summary>
    /// Imports for the separate device-search library. They use the same Unicode and cdecl
    /// conventions as the client imports. They are internal, so only this assembly calls them. The
    /// expected order is Initialize, then SetCallback, then Search.
    /// </summary>
    class DeviceSearchSDK
    {
        const string _dllName = "DeviceSearchF.dll";

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int DeviceSearchF_API_Initialize(string szParameter, XmlDataType eType);

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int DeviceSearchF_API_Uninitialize();

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int DeviceSearchF_API_Search();

        [DllImport(_dllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int DeviceSearchF_API_SetCallback(DeviceSearchResultEventHandle pFun, int nUserData1, int nUserData2);
    }

    /// <summary>
    /// Tells the native side how to read a string argument. Init passes a file name with XML_File,
    /// and every other call passes GetXmlText output with XML_Stream. The values 1 and 2 have to
    /// match the native definitions.
    /// </summary>
    public enum XmlDataType
    {
        XML_File = 1,
        XML_Stream = 2,
    }
}
