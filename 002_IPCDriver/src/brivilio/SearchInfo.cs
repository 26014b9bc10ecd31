/*
 * Record-search callback that receives the file list only as an unparsed pointer.
 */
using System;

namespace IPCDriver.brivilio
{
    public delegate void SearchSdFilesCallbackV2(IntPtr STRU_RECORD_FILE_LIST, IntPtr pUser);
}
