/*
 * Declares the binary layouts and callback signatures used to exchange data with native code. The
 * records cover Wi-Fi scan results, login details, network and record settings and a search time
 * range, and the delegates cover SD-file search and parameter get/set replies. Every struct is
 * laid out sequentially, with strings inlined as fixed-width ANSI buffers. Field order, field
 * types and each SizeConst together form the byte contract, so changing any of them moves every
 * later offset.
 */
using System;
using System.Runtime.InteropServices;

namespace IPCDriver
{
    /// <summary>
    /// Marshals to 204 bytes: the two 64-byte strings end at offset 127, security sits at 128, the
    /// 32-byte strings run to 195 and channel ends at 203; each 64-byte string holds at most 63
    /// characters plus its terminating null.
    /// </summary>
    public struct STRU_WIFI_SEARCH_RESULT
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string ssid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string mac;
        public Int32 security;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dbm0;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dbm1;
        public Int32 mode;
        public Int32 channel;
    }

    /// <summary>
    /// Marshals to 4 + 50 × 204 = 10204 bytes whatever wifiCount says, since the array is always
    /// inlined at full length.
    /// </summary>
    public struct STRU_WIFI_SEARCH_RESULT_LIST
    {
        public Int32 wifiCount;
        /// <summary>
        /// 50 entries; only as many as wifiCount reports are meaningful.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public STRU_WIFI_SEARCH_RESULT[] wifi;
    }


    public delegate void SearchSdFilesCallback(
            [MarshalAs(UnmanagedType.LPStr)]String filename,
            String filedate,
            UInt32 filelen, IntPtr data);
        



    /// <summary>
    /// Totals 3 × 64 + 4 + 64 = 260 bytes; the offsets are already multiples of four, so Pack = 1
    /// changes nothing here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct __login_user_info_t
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String szUser;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String szPwd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String szServIp;
        public Int32 iServPort;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String szDid;
    };

    public struct __param_network
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 dhcp;
    };

    public struct Search_File
    {
        [MarshalAs(UnmanagedType.Struct)]
        public __time_t startTime;
        [MarshalAs(UnmanagedType.Struct)]
        public __time_t endTime;
    };

    public struct __time_t
    {
        [MarshalAs(UnmanagedType.I4)]
        public Int32 nYear;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 nMonth;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 nDay;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 nHour;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 nMinute;
        [MarshalAs(UnmanagedType.I4)]
        public Int32 nSecond;
    };

    public delegate void get_param_callback(
            [MarshalAs(UnmanagedType.U2)]UInt16 nParamType,
            [MarshalAs(UnmanagedType.LPStr)]String pszMessage,
            [MarshalAs(UnmanagedType.U2)]UInt16 nMessageLen,
            IntPtr pUser);
    public delegate void set_param_callback(
            [MarshalAs(UnmanagedType.U2)]UInt16 nParamType,
            [MarshalAs(UnmanagedType.U2)]UInt16 nResult,
            IntPtr pUser);

    /// <summary>
    /// Totals 512 + 256 + 4 × 4 = 784 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct record_info_t {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String szPath;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String szName;
        public UInt32 recordFileLen;
        public UInt32 recordTimeLen;
        public UInt32 reservedDiskSpace;
        public Int32 recordCover;
    };

}
