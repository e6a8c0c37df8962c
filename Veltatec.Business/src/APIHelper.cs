using System;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Veltatec.Common.Model;
using Veltatec.Common.Model.Enums;
using Veltatec.Common.Model.Messages;

namespace Veltatec.Business
{
    /// <summary>
    /// Synchronous JSON POST to the backend; returns null on failure or a mismatched reply.
    /// </summary>
    public static class APIHelper
    {
        public static TResponse Post<TRequest, TResponse>(string url, TRequest request, bool handleUnknownDevice = true, string userToken = null) 
            where TRequest : BaseRequest, new()
            where TResponse : BaseResponse, new()
        {
            try
            {
#if !WINDOWS_PHONE_APP
                // VELTATEC_API_BASE (e.g. http://127.0.0.1:5080) sends the URL's path to that service
                // instead; the phone has no environment and always calls the URL given.
                var apiBase = Environment.GetEnvironmentVariable("VELTATEC_API_BASE");
                if (!string.IsNullOrEmpty(apiBase))
                    url = apiBase.TrimEnd('/') + new Uri(url).AbsolutePath;
#endif
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    using (var client = new HttpClient())
                    {
                        using (var stream = new MemoryStream())
                        {
                            // The request is written with DataContractJsonSerializer while the
                            // reply is read with Json.NET, so both sides' attributes matter.
                            var serializer = new DataContractJsonSerializer(typeof(TRequest));
                            serializer.WriteObject(stream, request);
                            stream.Position = 0;

                            var content = new StreamContent(stream);
                            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                            // An explicit token wins; otherwise the stored user id is sent when
                            // present.
                            if (userToken != null || (SettingsManager.User.Info != null && !string.IsNullOrEmpty(SettingsManager.User.Info.Id)))
                            {
                                content.Headers.Add(Constants.USER_TOKEN, userToken ?? SettingsManager.User.Info.Id);
                            }

                            client.Timeout = TimeSpan.FromHours(4);
                            // Blocks the calling thread until the reply arrives; the timeout
                            // allows up to four hours.
                            var result = client.PostAsync(new Uri(url), content).Result;
                            if (result != null)
                            {
                                var responseStr = result.Content.ReadAsStringAsync().Result;
                                var response = JsonConvert.DeserializeObject<TResponse>(responseStr);
                                if (response != null && response.Code == MessageCodes.UnknownDevice)
                                {
                                    // On an unknown-device reply the device is registered and the
                                    // call retried once; passing false prevents endless retries.
                                    if (handleUnknownDevice && DeviceManager.Register())
                                    {
                                        // The retry carries the id just registered, not the forgotten one.
                                        if (request.DeviceLog != null)
                                            request.DeviceLog.Id = SettingsManager.Basic.DeviceId;
                                        return Post<TRequest, TResponse>(url, request, false, userToken);
                                    }
                                }
                                // A reply whose RequestId differs from the request's is discarded
                                // and null returned.
                                if (response != null && response.RequestId == request.RequestId)
                                    return response;
                            }
                        }
                    }
                    return null;
                }
                else
                    return new TResponse
                    {
                        HasErrors = true,
                        Code = MessageCodes.NetworkNotAvailable,
                    };
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
                return null;
            }
        }
    }
}
