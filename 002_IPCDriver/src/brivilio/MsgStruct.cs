/*
 * Declares in IPCDriver.brivilio Wi-Fi scan layouts that match the IPCDriver ones field for field,
 * at 204 bytes per entry and 10204 bytes per list, plus an SD-file search callback. Being separate
 * types, they do not convert to their IPCDriver namesakes without copying fields.
 */
using System;
using System.Runtime.InteropServices;

namespace IPCDriver.brivilio
{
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

    public struct STRU_WIFI_SEARCH_RESULT_LIST
    {
        public Int32 wifiCount;
        /// <summary>
        /// As in the other copy, 50 entries; wifiCount gives how many are filled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public STRU_WIFI_SEARCH_RESULT[] wifi;
    }

    /// <summary>
    /// Unlike the IPCDriver delegate of this name, filedate arrives as a Byte[].
    /// </summary>
    public delegate void SearchSdFilesCallback(
            [MarshalAs(UnmanagedType.LPStr)]String filename,
            Byte[] filedate,
            UInt32 filelen, IntPtr data);
}
