/*
 * Records exceptions either in a list kept in local configuration or by posting them to the
 * server's error logging endpoint. Error and LogOnline swallow their own failures, while LogToFile
 * lets its failures propagate.
 */
using System;
using System.Collections.Generic;
using Windows.Storage;
using Veltatec.Common.Model.Messages;


namespace Veltatec.Business
{
    public static class LogHelper
    {
        /// <summary>
        /// Records the exception in the local log; a failure while recording is dropped, since
        /// recording it would call Error again.
        /// </summary>
        public static void Error(Exception e)
        {
            try
            {
                LogToFile(e);
            }
            catch { }
        }

        public static void LogToFile(Exception e)
        {
            // Each call reads the stored list under the errorlogs key, appends the exception,
            // writes the whole list back and saves, so the list grows with every error.
            var logs = ConfigList.Current.Get<List<Exception>>("errorlogs");

            if (logs == null)
                logs = new List<Exception>();

            logs.Add(e);

            ConfigList.Current["errorlogs"] = logs;
            ConfigList.Current.Save();
        }

        public static void LogOnline(Exception e)
        {
            try
            {

                var req = new LogErrorRequest(SettingsManager.GetDeviceLog)
                {
                    UserId = SettingsManager.User != null && SettingsManager.User.Info != null ? SettingsManager.User.Info.Id : "",
                    DeviceId = SettingsManager.Basic != null ? SettingsManager.Basic.DeviceId : "",
                    Version = SettingsManager.VERSION,
                    Platform = SettingsManager.OS,
                    ErrorDetails = Newtonsoft.Json.JsonConvert.SerializeObject(e)
                };

                APIHelper.Post<LogErrorRequest, LogErrorResponse>("https://api.share-portal.example/operations/logerror", req, false);
            }
            // to eliminate loop errors
            catch { }
        }
    }
}
