/*
 * Registers this device with the remote service. On an error-free reply it stores the returned
 * device token as the device id and persists settings.
 */
using Veltatec.Business;
using System.Runtime.CompilerServices;
using Windows.UI.Notifications;
using Veltatec.Common;
using Veltatec.Common.Model.Messages;
using Veltatec.Common.Model;

namespace Veltatec.Business
{
    public static class DeviceManager
    {
        public static bool Register()
        {
            var request = new RegisterDeviceRequest { Info = SettingsManager.GetDeviceInfo() };
            var response = APIHelper.Post<RegisterDeviceRequest, RegisterDeviceResponse>("https://api.storyshare.example/devices/register", request, false, null);

            // A null response or one with errors reports false and leaves the stored device id
            // unchanged. Save is needed so later launches see the new token.
            if (response != null && !response.HasErrors)
            {
                SettingsManager.Basic.DeviceId = response.DeviceToken;
                SettingsManager.Save();
                return true;
            }

            return false;
        }

    }
}
