/*
 * Declares fixed binary layouts for device settings and status blocks. Each is a sequential struct
 * built only from 4-byte integers and ANSI strings inlined at widths that are multiples of four.
 * No padding appears, so each size is the plain sum of its fields. Field order and every SizeConst
 * must match the native side byte for byte, since a change moves every later offset.
 */
using System;
using System.Runtime.InteropServices;

namespace IPCDriver.brivilio
{
    /// <summary>
    /// 34 Int32 fields, 136 bytes; the schedule takes three Int32 per day, Sunday first through
    /// Saturday, 21 fields or 84 bytes starting at offset 52.
    /// </summary>
    public struct STRU_ALARM_PARAMS
    {
        public Int32 motion_armed;
        public Int32 motion_sensitivity;
        public Int32 input_armed;
        public Int32 ioin_level;
        public Int32 iolinkage;
        public Int32 iolinkage_level;
        public Int32 alarmpresetsit;
        public Int32 mail;
        public Int32 snapshot;
        public Int32 record;
        public Int32 upload_interval;
        public Int32 enable_alarm_audio;
        public Int32 schedule_enable;
        public Int32 schedule_sun_0;
        public Int32 schedule_sun_1;
        public Int32 schedule_sun_2;
        public Int32 schedule_mon_0;
        public Int32 schedule_mon_1;
        public Int32 schedule_mon_2;
        public Int32 schedule_tue_0;
        public Int32 schedule_tue_1;
        public Int32 schedule_tue_2;
        public Int32 schedule_wed_0;
        public Int32 schedule_wed_1;
        public Int32 schedule_wed_2;
        public Int32 schedule_thu_0;
        public Int32 schedule_thu_1;
        public Int32 schedule_thu_2;
        public Int32 schedule_fri_0;
        public Int32 schedule_fri_1;
        public Int32 schedule_fri_2;
        public Int32 schedule_sat_0;
        public Int32 schedule_sat_1;
        public Int32 schedule_sat_2;
    }

    /// <summary>
    /// An 8-byte pair of two Int32 fields.
    /// </summary>
    public struct STRU_CAMERA_CONTROL
    {
        public Int32 param;
        public Int32 value;
    }

    /// <summary>
    /// Ten Int32 fields, 40 bytes.
    /// </summary>
    public struct STRU_CAMERA_PARAMS
    {
        public Int32 resolution;
        public Int32 brightness;
        public Int32 contrast;
        public Int32 hue;
        public Int32 saturation;
        public Int32 osdenable;
        public Int32 mode;
        public Int32 flip;
        public Int32 enc_framerate;
        public Int32 sub_enc_framerate;
    }

    /// <summary>
    /// 76 bytes: three Int32 fields, then ntp_svr at offset 12, holding at most 63 characters.
    /// </summary>
    public struct STRU_DATETIME_PARAMS
    {
        public Int32 now;
        public Int32 tz;
        public Int32 ntp_enable;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String	ntp_svr;
    }

    /// <summary>
    /// 272 bytes: service at 0, four 64-byte strings from 4 to 259, then ddns_mode, proxy_port and
    /// ddns_status at 260, 264 and 268.
    /// </summary>
    public struct STRU_DDNS_PARAMS {
        public Int32 service;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String	user;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String	pwd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String	host;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String	proxy_svr;
        public Int32 ddns_mode;
        public Int32 proxy_port;
        public Int32 ddns_status;
    }

    /// <summary>
    /// 332 bytes; dir is the one 128-byte string, up to 127 characters, and port starts at 320.
    /// </summary>
    public struct STRU_FTP_PARAMS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String svr_ftp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String user;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String pwd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String dir;
        public Int32 port;
        public Int32 mode;
        public Int32 upload_interval;
    }

    /// <summary>
    /// 520 bytes: eight 64-byte strings, with the four receivers as separate fields rather than an
    /// array, then port at 512 and ssl at 516.
    /// </summary>
    public struct STRU_MAIL_PARAMS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String svr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String user;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String pwd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String	sender;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String receiver1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String receiver2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String receiver3;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String receiver4;
        public Int32 port;
        public Int32 ssl;
    }

    /// <summary>
    /// 332 bytes: five 64-byte strings, then dhcp at 320, port at 324 and rtspport at 328; int and
    /// Int32 are the same type, so rtspport marshals like the others.
    /// </summary>
    public struct STRU_NETWORK_PARAMS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String ipaddr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String netmask;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String gatway;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String dns1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String dns2;
        public Int32 dhcp;
        public Int32 port;
        public int rtspport;
    }

    /// <summary>
    /// One Int32, four bytes.
    /// </summary>
    public struct STRU_PTZ_ELECT_PARAMS
    {
        public Int32 elect_mode;
    }

    /// <summary>
    /// Ten Int32 fields, 40 bytes, led_mode at 0 and ptz_preset at 36.
    /// </summary>
    public struct STRU_PTZ_PARAMS {
        public Int32 led_mode;
        public Int32 ptz_center_onstart;
        public Int32 ptz_run_times;
        public Int32 ptz_patrol_rate;
        public Int32 ptz_patrol_up_rate;
        public Int32 ptz_patrol_down_rate;
        public Int32 ptz_patrol_left_rate;
        public Int32 ptz_patrol_right_rate;
        public Int32 disable_preset;
        public Int32 ptz_preset;
    }

    /// <summary>
    /// 28 Int32 fields, 112 bytes: four recording settings, then the same Sunday-to-Saturday,
    /// three-per-day schedule as STRU_ALARM_PARAMS at offsets 16 to 99, then three SD-card fields
    /// from 100.
    /// </summary>
    public struct STRU_RECORDSCH_PARAMS
    {
        public Int32 record_cover;
        public Int32 record_time;
        public Int32 record_size;
        public Int32 time_schedule_enable;
        public Int32 schedule_sun_0;
        public Int32 schedule_sun_1;
        public Int32 schedule_sun_2;
        public Int32 schedule_mon_0;
        public Int32 schedule_mon_1;
        public Int32 schedule_mon_2;
        public Int32 schedule_tue_0;
        public Int32 schedule_tue_1;
        public Int32 schedule_tue_2;
        public Int32 schedule_wed_0;
        public Int32 schedule_wed_1;
        public Int32 schedule_wed_2;
        public Int32 schedule_thu_0;
        public Int32 schedule_thu_1;
        public Int32 schedule_thu_2;
        public Int32 schedule_fri_0;
        public Int32 schedule_fri_1;
        public Int32 schedule_fri_2;
        public Int32 schedule_sat_0;
        public Int32 schedule_sat_1;
        public Int32 schedule_sat_2;
        public Int32 sdcard_status;
        public Int32 sdcard_totalsize;
        public Int32 sdcard_remainsize;
    }

    /// <summary>
    /// 312 bytes; alias takes 96 bytes, up to 95 characters, so alarm_status falls at 160, mac at
    /// 176, wifimac at 208, dns_status at 240, appver at 248 and oemid at 280.
    /// </summary>
    public struct STRU_STATUS_PARAMS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String sys_ver;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 96)]
        public String alias;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String deviceid;
        public Int32 alarm_status;
        public Int32 sdcardstatus;
        public Int32 sdcardtotalsize;
        public Int32 sdcardremainsize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String mac;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String wifimac;

        public Int32 dns_status;
        public Int32 upnp_status;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String appver;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String oemid;
    }

    /// <summary>
    /// 384 bytes: three user and password pairs of 64-byte strings, each value up to 63 characters.
    /// </summary>
    public struct STRU_USER_INFO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String user1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String pwd1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String user2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String pwd2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String user3;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String pwd3;
    }

    /// <summary>
    /// 812 bytes; ssid, the four keys and wpa_psk are 128-byte strings of up to 127 characters, the
    /// key*_bits fields sit at 668 to 683 and wpa_psk starts at 684.
    /// </summary>
    public struct STRU_WIFI_PARAMS
    {
        public Int32 enable;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String ssid;
        public Int32 channel;
        public Int32 mode;
        public Int32 authtype;
        public Int32 encrypt;
        public Int32 keyformat;
        public Int32 defkey;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String key1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String key2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String key3;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String key4;
        public Int32 key1_bits;
        public Int32 key2_bits;
        public Int32 key3_bits;
        public Int32 key4_bits;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public String wpa_psk;
    }

    /// <summary>
    /// 64 bytes, so at most 63 characters fit, fewer than the 95 that STRU_STATUS_PARAMS.alias can
    /// hold.
    /// </summary>
    public struct STRU_ALIAS_PARAMS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String alias;
    }

    /// <summary>
    /// 200 bytes: three 64-byte strings, then port at 192 and reboottime at 196.
    /// </summary>
    public struct STRU_BILL_PARAMS {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String svr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String user;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String pwd;
        public Int32 port;
        public Int32 reboottime;
    }
}
