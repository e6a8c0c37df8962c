/*
 * Sends story posts, uploads, check-ins and story fetches to the server through APIHelper.Post and
 * keeps SettingsManager.StoryCache in step with the stories that come back. Post, Upload and
 * Checkin each build a request, send it and add the single returned story to the cache. Get first
 * reads the cache to fill in the date range of stories already held, then adds the returned list.
 * GetStory, GetNotebook, GetHistory and GetByAccount are shortcuts that call Get with one argument
 * set.
 */
using Newtonsoft.Json;
using Veltatec.Business.ViewModel;
using Veltatec.Common;
using Veltatec.Common.Helpers;
using Veltatec.Common.Model;
using Veltatec.Common.Model.Enums;
using Veltatec.Common.Model.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace Veltatec.Business
{
    /// <summary>
    /// Each post, upload or check-in adds the returned story to the cache only when the response
    /// has no errors, and returns the network-error status when the response is null.
    /// </summary>
    public static class StoryManager
    {
        /// <summary>
        /// The optional parameters have defaults: addToNotebook is true here but false in Upload,
        /// and files and schedule are null unless given.
        /// </summary>
        public static OperationStatus Post(List<String> accounts, string text, bool addToNotebook = true, List<FileInfo> files = null, DateTime? schedule = null)
        {
            var request = new AddStoryRequest(SettingsManager.GetDeviceLog)
            {
                Text = text,
                Accounts = accounts,
                Files = files,
                AddToNotebook = addToNotebook,
                Schedule = null
            };

            // Schedule starts as null in the initializer, so an unscheduled post sends no
            // schedule; a given DateTime is first converted by DatesHelper.Convert.
            if (schedule.HasValue)
            {
               request.Schedule = DatesHelper.Convert(schedule.Value);
            }

            var response = APIHelper.Post<AddStoryRequest, AddStoryResponse>("https://api.storyshare.example/stories/add", request, true);
            if (response != null)
            {
                if (!response.HasErrors)
                {
                    SettingsManager.StoryCache.Add(response.Story);
                }

                // The status wraps the response even when HasErrors is set, so server error codes
                // reach the caller and only a null response turns into the network status.
                return new OperationStatus(response);
            }

            return new OperationStatus(true, MessageCodes.NetworkNotAvailable);

        }

        /// <summary>
        /// Follows the same request, cache and status flow as Post, but the request has no text
        /// field.
        /// </summary>
        public static OperationStatus Upload(List<String> accounts, List<FileInfo> files, bool addToNotebook = false, DateTime? schedule = null)
        {
            var request = new AddUploadStoryRequest(SettingsManager.GetDeviceLog)
            {
                Accounts = accounts,
                Files = files,
                AddToNotebook = addToNotebook,
                Schedule = null
            };

            if (schedule.HasValue)
            {
                request.Schedule = DatesHelper.Convert(schedule.Value);
            }

            var response = APIHelper.Post<AddUploadStoryRequest, AddUploadStoryResponse>("https://api.storyshare.example/stories/upload", request, true);
            if (response != null)
            {
                if (!response.HasErrors)
                {
                    SettingsManager.StoryCache.Add(response.Story);
                }

                return new OperationStatus(response);
            }

            return new OperationStatus(true, MessageCodes.NetworkNotAvailable);

        }

        /// <summary>
        /// Has no schedule or notebook flag. Latitude and longitude are nullable, so a check-in can
        /// name a place without coordinates, and text defaults to an empty string rather than null.
        /// </summary>
        public static OperationStatus Checkin(List<String> accounts, Place place, double? latitude, double? longitude, string text = "", List<FileInfo> files = null)
        {
            var request = new CheckinStoryRequest(SettingsManager.GetDeviceLog)
            {
                Accounts = accounts,
                Place = place,
                Text = text,
                Files = files,
                Latitude = latitude,
                Longitude = longitude
            };

            var response = APIHelper.Post<CheckinStoryRequest, CheckinStoryResponse>("https://api.storyshare.example/stories/checkin", request, true);

            if (response != null)
            {
                if (!response.HasErrors)
                {
                    SettingsManager.StoryCache.Add(response.Story);
                }

                return new OperationStatus(response);
            }

            return new OperationStatus(true, MessageCodes.NetworkNotAvailable);

        }

        /// <summary>
        /// Every parameter is optional. A bare Get() sends no account, no story id and no dates,
        /// and its results go into the non-notebook part of the cache.
        /// </summary>
        public static OperationStatus Get(string accountId=null, string storyId = null, bool isInNotebook = false)
        {
            var request = new GetStoriesRequest(SettingsManager.GetDeviceLog)
            {
                AccountId = accountId,
                StoryId = storyId,
                IsInNotebook = isInNotebook
            };

            // Sends the date range of stories already cached, which the request carries in
            // NewestStoryDate and OldestStoryDate. With an empty cache both dates stay unset. The
            // notebook branch takes priority over the account branch.
            if (isInNotebook && SettingsManager.StoryCache.Notebook.Any())
            {
                // For example, cached notebook stories submitted on the 3rd and the 10th give
                // NewestStoryDate the 10th and OldestStoryDate the 3rd.
                request.NewestStoryDate = SettingsManager.StoryCache.Notebook.Max(s => s.Data.SubmittedOn);
                request.OldestStoryDate = SettingsManager.StoryCache.Notebook.Min(s => s.Data.SubmittedOn);
            }
            else if (accountId != null && SettingsManager.StoryCache.History.Any())
            {
                // The range spans the whole history cache, not only the stories of accountId,
                // because the Max and Min calls apply no account filter.
                request.NewestStoryDate = SettingsManager.StoryCache.History.Max(s => s.Data.SubmittedOn);
                request.OldestStoryDate = SettingsManager.StoryCache.History.Min(s=>s.Data.SubmittedOn);
            }


            var response = APIHelper.Post<GetStoriesRequest, GetStoriesResponse>("https://api.storyshare.example/stories/get", request, true);
            if (response != null)
            {
                if (!response.HasErrors)
                {
                    // The isInNotebook flag chooses which part of the cache receives the stories.
                    SettingsManager.StoryCache.Add(response.Stories, isInNotebook);
                }

                return new OperationStatus(response);
            }

            return new OperationStatus(true, MessageCodes.NetworkNotAvailable);

        }

        /// <summary>
        /// Takes the history path with no cache dates, because the account id is null.
        /// </summary>
        public static OperationStatus GetStory(string storyId)
        {
            return Get(storyId: storyId);
        }

        public static OperationStatus GetNotebook()
        {
            // Takes the notebook branch in Get, so cache dates are sent whenever the notebook
            // already holds stories.
            return Get(isInNotebook: true);
        }

        public static OperationStatus GetHistory()
        {
            // The account id is null, so, as with GetStory, no cache dates are sent even when the
            // history cache holds stories.
            return Get(isInNotebook: false);
        }

        public static OperationStatus GetByAccount(string accountId)
        {
            // The only shortcut that can send the history date range, which happens when the
            // history cache is non-empty.
            return Get(accountId: accountId);
        }
    }
}
