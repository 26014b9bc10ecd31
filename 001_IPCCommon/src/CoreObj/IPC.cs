/*
 * Represents one client-side device built around a TIPC database entity, which supplies GUID and
 * Name, while Connected is derived from Status. The Playing, Recording, Status and Talking setters
 * store the new value and call the matching Events.On...Changed method only when the value
 * differs, so assigning the current value notifies no one. Playing passes just the device, and the
 * other three also pass null. LiveViewPlayerIndex, streamModel and UserType are plain stored
 * values with no notification.
 */
using IPCEntity;
using IPCDriver;
using IPCDriver.Xml;

namespace IPCCommon.CoreObj
{
    /// <summary>
    /// 设备在线状态
    /// </summary>
    public enum IPCStatus
    {
        /// <summary>
        /// 离线
        /// </summary>
        Offline = 0,
        /// <summary>
        /// 已连接
        /// </summary>
        Normal = 1,
        /// <summary>
        /// 报警中
        /// </summary>
        Alarm = 2
    }

    /// <summary>
    /// 客户端设备对象
    /// </summary>
    public class IPC
    {
		private bool _playing;

		private bool _recording;

		/// <summary>
		/// Starts Offline, so a new device reports Connected as false until Status is set.
		/// </summary>
		private IPCStatus _status = IPCStatus.Offline;

		private bool _talking;

		private int _liveViewPlayerIndex;

        /// <summary>
        /// Starts as an empty TIPC so GUID and Name can be read before Entity is assigned;
        /// assigning null makes both getters throw.
        /// </summary>
        private TIPC _entity = new TIPC();

		/// <summary>
		/// Defaults to 3 until UserType is assigned.
		/// </summary>
		private int _UserType=3;

        /// <summary>
        /// 与数据库相关的实体
        /// </summary>
        public TIPC Entity
        {
            get {
                return _entity;
            }
            set {
                _entity = value;
            }
        }

        /// <summary>
        /// 设备唯一标识符
        /// </summary>
		public string GUID
		{
			get
			{
				return this._entity.Uid;
			}
		}

        /// <summary>
        /// 设备名称
        /// </summary>
		public string Name
		{
			get
			{
				return this._entity.Namex;
			}
		}

        /// <summary>
        /// 设备是否在线
        /// </summary>
		public bool Connected
		{
			get
			{
				// Both Normal and Alarm count as connected; only Offline returns false.
				return this._status != IPCStatus.Offline;
			}
		}

        /// <summary>
        /// 设备是否正在显示视频
        /// </summary>
		public bool Playing
		{
			get
			{
				return this._playing;
			}
			set
			{
				// The equality check keeps repeated assignments of the same value from raising
				// duplicate change notifications.
				if (this._playing != value)
				{
					this._playing = value;
					Events.OnIPCPlayingChanged(this);
				}
			}
		}

        /// <summary>
        /// 设备是否正在录像
        /// </summary>
		public bool Recording
		{
			get
			{
				return this._recording;
			}
			set
			{
				if (this._recording != value)
				{
					this._recording = value;
					Events.OnIPCRecordingChanged(this, null);
				}
			}
		}

        /// <summary>
        /// 设备在线状态
        /// </summary>
		public IPCStatus Status
		{
			get
			{
				return this._status;
			}
			set
			{
				if (this._status != value)
				{
					this._status = value;
					Events.OnIPCStatusChanged(this, null);
				}
			}
		}

        /// <summary>
        /// 设备是否正在语音对讲
        /// </summary>
		public bool Talking
		{
			get
			{
				return this._talking;
			}
			set
			{
				if (this._talking != value)
				{
					this._talking = value;
					Events.OnIPCTalkingChanged(this, null);
				}
			}
		}

        /// <summary>
        /// 设备所占实时画面的序号（客户端画面分区序号）
        /// </summary>
        /// <remarks>此值为客户端序号</remarks>
        public int LiveViewPlayerIndex
        {
            get {
                return _liveViewPlayerIndex;
            }
            set {
                _liveViewPlayerIndex = value;
            }
        }
		/// <summary>
		/// 视频流模式
		/// </summary>
	    public int streamModel { get; set; }
        /// <summary>
        /// 用户类型
        /// </summary>
        public int UserType
        {
            get
            {
                return _UserType;
            }
            set
            {
                _UserType = value;
            }
        }
    }
}
