/*
 * Base driver contract for IP camera access. Each request type has a virtual method that takes a
 * typed parameter object from the Xml namespace and returns an ErrorCode. The class is concrete,
 * and every method here just returns ErrorCode.Succeed. A derived driver therefore overrides only
 * what its device supports, and any call it leaves alone still reports success. Callbacks enter
 * through Init, ReplayEx, DownloadFile, InitDeviceSearchSDK and RemoteSnap.
 */
namespace IPCDriver
{
    public class IIPC
    {
        /// <summary>
        /// Tells callers which provider a driver object belongs to; the base reports None, and a
        /// derived driver returns its own value.
        /// </summary>
        public virtual IPCProvider IPCProvider
        {
            get
            {
                return IPCProvider.None;
            }
        }

        /// <summary>
        /// Receives a configuration string and the event handler, but the base keeps neither, so a
        /// derived driver that needs events must store or register the handler itself.
        /// </summary>
        public virtual ErrorCode Init(string xml, IPCEventCallbackHandler eventCallback)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode UnInit()
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode OpenDevice(Xml.XmlLogin xml)
        {
			xml.GetXmlText();
			return ErrorCode.Succeed;
        }

        public virtual ErrorCode CloseDevice(Xml.XmlLogout xml)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode RealVideoStart(Xml.XmlRequestVideo xml)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode RealVideoStop(Xml.XmlRealVideoClose xml)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode RealSoundControl(Xml.XmlRealSoundControl xml)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode RealCapture(Xml.XmlRealCaptureControl xml)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode RealRecordControl(Xml.XmlRealRecordControl xml)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode RealOSDControl(Xml.XmlVideoOSDControl xml)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode RealTalk(Xml.XmlTalk xml)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode Replay(Xml.XmlReplay xml)
        {
            return ErrorCode.Succeed;
        }

        /// <summary>
        /// Replay with a position callback and two caller integers; the base ignores all of them,
        /// while IPCCam360Host passes them on unchanged.
        /// </summary>
        public virtual ErrorCode ReplayEx(Xml.XmlReplay xml, ReplayPositionCallback progressCallback, int userData1, int userData2)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode ReplayStop(Xml.XmlReplayClose xml)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode ReplaySoundControl(Xml.XmlReplaySoundControl xml)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode ReplayRecordControl(Xml.XmlReplayRecord xml)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode ReplayCaptureControl(Xml.XmlReplayCapture xml)
        {
            return ErrorCode.Succeed;
        }


        /// <summary>
        /// Takes the parsed request header plus the body as raw XML text, so the derived driver
        /// decides the body's shape.
        /// </summary>
        public virtual ErrorCode ControlDevice(Xml.XmlControlDevice headXml, string bodyXml)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode SearchRecordFile(Xml.XmlSearchRecordFile xml)
        {
            return ErrorCode.Succeed;
        }
		public virtual ErrorCode SearchDevice(Xml.XmlSearchDevice xml)
		{
			return ErrorCode.Succeed;
		}
		public virtual ErrorCode InitDeviceSearchSDK(Xml.XmlSearchDevice xml,DeviceSearchResultEventHandle callback)
		{
			return ErrorCode.Succeed;
		}
		public virtual ErrorCode DownloadFile(Xml.XmlDownloadRecord xml,ReplayPositionCallback callback)
		{
			return ErrorCode.Succeed;
		}
		public virtual ErrorCode DownloadRecordControl(Xml.XmlDownloadControl xml)
		{
			return ErrorCode.Succeed;
		}

        public virtual ErrorCode RemoteSnap(Xml.XmlRemoteSnap xml, RemoteSnapCallback callback)
        {
            return ErrorCode.Succeed;
        }

        public virtual ErrorCode DisplayZoom(Xml.DisplayZoom xml)
        {
            return ErrorCode.Succeed;
        }

    }
}
