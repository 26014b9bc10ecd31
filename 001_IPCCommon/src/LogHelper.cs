/*
 * Writes errors to the log4net logger named "logger", either as a plain message or as an exception
 * logged under the message "Exception".
 */
using log4net;
using System;

namespace IPCCommon
{
    public static class LogHelper
    {
        private static ILog log = LogManager.GetLogger("logger");



        public static void Error(Exception exp)
        {
            log.Error("Exception", exp);
        }

        public static void Error(string msg)
        {
            log.Error(msg);
        }
    }
}
