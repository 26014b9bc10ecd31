/*
 * Collects definitions shared across the client: device and user log codes, window animation flag
 * bits, image resource names, module request and order kinds, tree node kinds, OSD corner
 * positions, and module and player modes, plus a request delegate and a full-screen event
 * interface. Most enums rely on implicit numbering from zero, so member order fixes their numeric
 * values.
 */
using System;

namespace IPCCommon
{
    /// <summary>
    /// 日志类型定义（只有数据电平定义）
    /// </summary>
    public enum DeviceLogType
    {
        /// <summary>
        /// Values are explicit codes rather than a sequence; each alarm begin/end pair differs by
        /// one, such as motion begin 0x200 and end 0x201.
        /// </summary>
        DeviceVideoLost = 8,
        DeviceOffLine = 0x0a,
        AlarmMotionBegin = 0x200,
        AlarmMotionEnd = 0x201,
        AlarmIOBegin = 0x202,
        AlarmIOEnd = 0x203
    }

    /// <summary>
    /// 窗体效果显示风格定义
    /// </summary>
    public struct FormEffectStyle
    {
        /// <summary>
        /// Each constant is a single bit, so styles are combined with bitwise OR; for example Slide
        /// | LeftToRight gives 0x00040001, passed as style to FormDisplayCtrl.AnimateWinForm.
        /// </summary>
        public const int LeftToRight = 0x00000001;
        public const int RightToLeft = 0x00000002;
        public const int UpToDown = 0x00000004;
        public const int DownToUp = 0x00000008;
        public const int Center = 0x00000010;
        /// <summary>
        /// Hide, Activate, Slide and Blend sit in the high bits and modify the animation, while the
        /// direction and Center bits in the low byte choose its motion.
        /// </summary>
        public const int Hide = 0x00010000;
        public const int Activate = 0x00020000;
        public const int Slide = 0x00040000;
        public const int Blend = 0x00080000;
    }

    /// <summary>
    /// 窗体图标资源
    /// </summary>
    public enum ImageName
    {
        /// <summary>
        /// Members are numbered implicitly from 0 in this order, so inserting or removing one
        /// changes the numeric value of every later member.
        /// </summary>
        IPCSearch64,
        key24,
        pageCamera,
        pageConfig,
        pageIPCConfig,
        pageLocal,
        pageReplay,
        pageReport,
        pageUser,
        User24,
        about,
        app32,
        app64,
        camera128,
        camera18,
        cameraStop32,
        capture,
        circle48,
        config24,
        dir_B,
        dir_L,
        dir_LB,
        dir_LU,
        dir_R,
        dir_RB,
        dir_RU,
        dir_U,
        error,
        fullScreen,
        info,
        ipc20,
        ipc24,
        IPC36,
        ipcAlarm20,
        ipcAlarm36,
        ipcClose24,
        ipcCloseAll32,
        ipcOffline20,
        ipcOffline36,
        ipcPlaying36,
        ipcPlayingAlarm36,
        lamp,
        lampOff,
        outputOff,
        outputOn,
        question,
        record,
        recordStatus,
        scrollX24,
        scrollY24,
        sound,
        soundDis,
        talk,
        warning,
        windows,
        zoomIn,
        zoomOut,
        camera,
        delete,
        device,
        exe,
        folder,
        group,
        local,
        normal,
        other,
        userAdd,
        userEdit,
        users,
        logo
        
    }

    /// <summary>
    /// 提供由两个以上互斥模块组成的同屏显示窗体，进行区域之间的切换时所用的请求类型
    /// </summary>
    public enum ModuleRequestType
    {
        /// <summary>
        /// 云台操作成功
        /// </summary>
        PTZOperateSuccessed = 0,
        SetIPCNodeText = 1,
        IPCSetting = 2,
        /// <summary>
        /// 设置用户权限对应的设备类型，如果是0，则为可写，1为只读，2为不可读,3可读写
        /// </summary>
        SetDeviceRight = 3
        
    }

    /// <summary>
    /// 用户日志类型定义
    /// </summary>
    public enum UserLogType
    {
        Login = 0,
        Logout = 1,
        OpenRealVideo = 2
    }

    /// <summary>
    /// 节点类型：设备组（客户端本地对象）/设备（IPC）
    /// </summary>
    public enum NodeType
    {
        /// <summary>
        /// 设备组
        /// </summary>
        IPCGroup = 0,
        /// <summary>
        /// 设备
        /// </summary>
        IPC = 1
    }

    /// <summary>
    /// 回放图像上显示At时间的位置
    /// </summary>
    public enum OSDPosition
    {
        /// <summary>
        /// 左上
        /// </summary>
        LeftUp,
        /// <summary>
        /// 左下
        /// </summary>
        LeftBottom,
        /// <summary>
        /// 右上
        /// </summary>
        RightUp,
        /// <summary>
        /// 右下
        /// </summary>
        RightBottom
    }


    /// <summary>
    /// 视频操作相关的模块请求
    /// <remarks>
    /// 实时视频，录像回放，本地查看
    /// </remarks>
    /// </summary>
    public enum ModuleOrder
    {
        /// <summary>
        /// 这个请求只在系统初始化时有效。
        /// </summary>
        Login,
        /// <summary>
        /// 退出登录/退出系统
        /// </summary>
        Logout,
        /// <summary>
        /// Implicit numbering continues here, so Login is 0, Logout 1 and OpenVideo 2.
        /// </summary>
        OpenVideo,
        OpenVideoOnCell,
        CloseVideo,
        /// <summary>
        /// 录像查询响应
        /// </summary>
        RecordFileQueryResult,
        DeviceConfigResult,
        PTZOperate,
        WindowDiv,
        ShowAddIPCForm,
        
        ShowAddIPCGroupForm
    }

    /// <summary>
    /// The payload is an untyped object, so each handler casts data itself according to
    /// requestType.
    /// </summary>
    public delegate void ModuleRequestEventHandler(ModuleRequestType requestType, object data);

    /// <summary>
    /// All three events use the plain EventHandler signature, carrying nothing beyond sender and
    /// EventArgs.
    /// </summary>
    public interface IFullScreenable
    {
        event EventHandler BeforeFloat;

        event EventHandler EndFloat;

        event EventHandler EndFloatRequest;
    }

    public enum ModuleType
    {
        /// <summary>
        /// Unknown is 0, so an unassigned ModuleType field defaults to it; the rest count up from
        /// Video = 1 to Report = 5.
        /// </summary>
        Unknown = 0,
        Video,
        Config,
        LocRes,
        Replay,
        Report
    }

    public enum PlayerMode
    {
        /// <summary>
        /// None is 0 and is therefore the default PlayerMode.
        /// </summary>
        None,
        RealVideo,
        RemoteReplay,
        PlayFile
    }


}
