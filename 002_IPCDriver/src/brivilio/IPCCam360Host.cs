/*
 * Implements the IIPC contract for one provider. Most requests are handed to a static IPCCam360Api
 * call, and the integer it returns is cast straight to ErrorCode, so that layer's numeric codes
 * must line up with ErrorCode's values. Init starts the network layer and registers the event
 * handler only when that start returns zero. Video stop, sound and OSD control all go through the
 * one IPCClient_API_VideoControl entry point. Device search is split in two: InitDeviceSearchSDK
 * stores the result callback, and SearchDevice starts the search through DeviceSearchSDK.
 */
using IPCDriver.Xml;

namespace IPCDriver.brivilio
{
    /// <summary>
    /// Driver for the Brivilio vendor. Every call forwards to IPCCam360Api, and the SDK's integer
    /// result is cast straight to ErrorCode.
    /// </summary>
    public class IPCCam360Host:IIPC
    {
		private bool _isDeviceSearchSDKInited = false;
        public override IPCProvider IPCProvider
        {
            get
            {
                return IPCProvider.Brivilio;
            }
        }

        /// <summary>
        /// The one handler goes to device_net_work_init and, after a zero return, to
        /// IPCClient_API_SetEventCallback. On any other result, registration is skipped and the
        /// code comes back cast, so a return of 3 yields (ErrorCode)3 with no handler set.
        /// </summary>
        public override ErrorCode Init(string fileName,IPCEventCallbackHandler eventCallback)
        {
			
            int ret = IPCCam360Api.device_net_work_init(fileName, eventCallback);
            if (ret == 0)
            {
				IPCCam360Api.IPCClient_API_SetEventCallback(eventCallback);
            }
            return (ErrorCode)ret;
        }

        public override ErrorCode UnInit()
        {
            int ret = IPCCam360Api.IPCClient_API_Uninitialize();
            return (ErrorCode)ret;
        }        

        public override ErrorCode OpenDevice(XmlLogin xml)
        {
            int ret = IPCCam360Api.IPCClient_API_Login(xml);            
            return (ErrorCode)ret;
        }

        public override ErrorCode CloseDevice(XmlLogout xml)
        {
            int ret = IPCCam360Api.IPCClient_API_Logout(xml);
            return (ErrorCode)ret;
        }

        public override ErrorCode RealVideoStart(XmlRequestVideo xml)
        {
            int ret = IPCCam360Api.IPCClient_API_RequireVideo(xml);
            return (ErrorCode)ret;
        }


        /// <summary>
        /// Closing video uses the same IPCClient_API_VideoControl call as RealSoundControl and
        /// RealOSDControl, with the close request object passed in.
        /// </summary>
        public override ErrorCode RealVideoStop(XmlRealVideoClose xml)
        {
            int ret = IPCCam360Api.IPCClient_API_VideoControl(xml);
            return (ErrorCode)ret;
        }


        public override ErrorCode RealCapture(Xml.XmlRealCaptureControl xml)
        {
            int ret = IPCCam360Api.RealCapture(xml);
            return (ErrorCode)ret;
        }


        public override ErrorCode RealRecordControl(Xml.XmlRealRecordControl xml)
        {
            int ret = IPCCam360Api.RealRecordControl(xml);
            return (ErrorCode)ret;
        }
        public override ErrorCode RealSoundControl(Xml.XmlRealSoundControl xml)
        {
            int ret = IPCCam360Api.IPCClient_API_VideoControl(xml);
            return (ErrorCode)ret;
        }        

        public override ErrorCode RealTalk(Xml.XmlTalk xml)
        {
            int ret = IPCCam360Api.IPCClient_API_Talk(xml);
            return (ErrorCode)ret;
        }

        public override ErrorCode RealOSDControl(Xml.XmlVideoOSDControl xml)
        {
            int ret = IPCCam360Api.IPCClient_API_VideoControl(xml);
            return (ErrorCode)ret;
        }


        public override ErrorCode Replay(XmlReplay xml)
        {
            int ret = IPCCam360Api.IPCClient_API_RemoteReplay(xml);
            return (ErrorCode)ret;
        }

        /// <summary>
        /// The position callback and both user integers are forwarded unchanged to
        /// IPCClient_API_RemoteReplay2.
        /// </summary>
        public override ErrorCode ReplayEx(XmlReplay xml, ReplayPositionCallback progressCallback, int userData1, int userData2)
        {
            int ret = IPCCam360Api.IPCClient_API_RemoteReplay2(xml, progressCallback, userData1, userData2);
            return (ErrorCode)ret;
        }

        public override ErrorCode ReplayStop(XmlReplayClose xml)
        {
            int ret = IPCCam360Api.ReplayStop(xml);
            return (ErrorCode)ret;
        }

        public override ErrorCode ReplayCaptureControl(XmlReplayCapture xml)
        {
            int ret = IPCCam360Api.ReplayCaptureControl(xml);
            return (ErrorCode)ret;
        }

        public override ErrorCode ReplayRecordControl(XmlReplayRecord xml)
        {
            int ret = IPCCam360Api.ReplayRecordControl(xml);
            return (ErrorCode)ret;
        }

        public override ErrorCode ReplaySoundControl(XmlReplaySoundControl xml)
        {
            int ret = IPCCam360Api.ReplaySoundControl(xml);
            return (ErrorCode)ret;
        }



        public override ErrorCode ControlDevice(XmlControlDevice headXml, string bodyXml)
        {

            int ret = IPCCam360Api.IPCClient_API_ControlDevice(headXml, bodyXml);                        
            return (ErrorCode)ret;
        }

        public override ErrorCode SearchRecordFile(XmlSearchRecordFile xml)
        {
            int ret = IPCCam360Api.IPCClient_API_SearchFile(xml);
            return (ErrorCode)ret;
        }
		/// <summary>
		/// The xml argument, with its wait value and adapter list, is not passed on;
		/// DeviceSearchF_API_Search is called with no arguments.
		/// </summary>
		public override ErrorCode SearchDevice(XmlSearchDevice xml)
		{
			int ret = DeviceSearchSDK.DeviceSearchF_API_Search();
			return (ErrorCode)ret;
		}
		/// <summary>
		/// Only stores the callback in the static IPCCam360Api.DeviceSearchResultCall, replacing
		/// any earlier one, and always reports success; the xml argument is not used.
		/// </summary>
		public override ErrorCode InitDeviceSearchSDK(Xml.XmlSearchDevice xml,DeviceSearchResultEventHandle callback)
		{
			IPCCam360Api.DeviceSearchResultCall = callback;
			return ErrorCode.Succeed;
		}
		public override ErrorCode DownloadFile(XmlDownloadRecord xml,ReplayPositionCallback callback)
		{
			return (ErrorCode)IPCCam360Api.DownloadFile(xml,callback);
		}
		public override ErrorCode DownloadRecordControl(XmlDownloadControl xml)
		{
			int ret = IPCCam360Api.DownloadRecordControl(xml);
			return (ErrorCode)ret;
		}

        /// <summary>
        /// Reports success without calling the API or invoking the callback.
        /// </summary>
        public override ErrorCode RemoteSnap(Xml.XmlRemoteSnap xml, RemoteSnapCallback callback)
        {
            return ErrorCode.Succeed;
        }


        public override ErrorCode DisplayZoom(Xml.DisplayZoom xml)
        {
            int ret = IPCCam360Api.DisplayZoom(xml);
            return (ErrorCode)ret;
        }
		/// <summary>
		/// This private overload takes only the parameter object, so a one-argument call inside
		/// this class binds here rather than to the public override. It sets the flag on first use
		/// and does nothing after that.
		/// </summary>
		private void InitDeviceSearchSDK(XmlSearchDevice xml)
		{
			if(!_isDeviceSearchSDKInited) 
			{
				_isDeviceSearchSDKInited = true;
			}
		}
    }
   
}
