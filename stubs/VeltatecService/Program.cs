// A small working replacement of the Veltatec service, on 127.0.0.1: the API routes that
// Veltatec.Business's APIHelper posts to, and the web pages that AccountManager.Connect drives.
// Posting onward to the social networks is not rebuilt: each account's result is marked sent, or
// queued while its schedule lies ahead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Veltatec.Common.Helpers;
using Veltatec.Common.Model;
using Veltatec.Common.Model.Enums;
using Veltatec.Common.Model.Messages;
using FileInfo = Veltatec.Common.Model.FileInfo;

namespace Veltatec.Service
{
    public static class VeltatecService
    {
        public const string DEFAULT_URL = "http://127.0.0.1:5080";

        /// <summary>
        /// Places farther than this many metres are not around.
        /// </summary>
        public const double SEARCH_RADIUS = 10000;

        public static void Main(string[] args)
        {
            Build(args.FirstOrDefault() ?? DEFAULT_URL, new Store()).Run();
        }

        public static WebApplication Build(string url, Store store)
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls(url);
            var app = builder.Build();

            void Api<TRequest, TResponse>(string path, Func<TRequest, UserRecord, TResponse> handle, bool needsDevice = true, bool needsUser = true)
                where TRequest : BaseRequest
                where TResponse : BaseResponse, new()
            {
                app.MapPost(path, async (HttpContext context) =>
                {
                    var request = JsonConvert.DeserializeObject<TRequest>(await new StreamReader(context.Request.Body).ReadToEndAsync());
                    TResponse response;
                    lock (store)
                    {
                        var user = User(store, context);
                        if (needsDevice && (request.DeviceLog == null || !store.Devices.Contains(request.DeviceLog.Id ?? "")))
                            response = Fail<TResponse>(MessageCodes.UnknownDevice);
                        else if (needsUser && user == null)
                            response = Fail<TResponse>(MessageCodes.NotAuthorized);
                        else
                            response = handle(request, user);
                    }
                    response.RequestId = request.RequestId;
                    return Results.Content(JsonConvert.SerializeObject(response), "application/json");
                });
            }

            Api<SignupRequest, SignupResponse>("/users/signup", (request, _) =>
            {
                if (string.IsNullOrEmpty(request.Email))
                    return Fail<SignupResponse>(MessageCodes.Users_MissingEmail);
                if (string.IsNullOrEmpty(request.Password))
                    return Fail<SignupResponse>(MessageCodes.Users_MissingPassword);
                if (string.IsNullOrEmpty(request.Name))
                    return Fail<SignupResponse>(MessageCodes.Users_MissingName);
                if (store.FindByEmail(request.Email) != null)
                    return Fail<SignupResponse>(MessageCodes.Users_ExistingEmail);
                var user = new UserRecord
                {
                    User = new User { Id = Store.NewId(), Name = request.Name, Email = request.Email, IsActive = true, CreatedOn = DatesHelper.Now, LastSeenOn = DatesHelper.Now },
                    Password = request.Password,
                    Subscription = store.Catalogue.FreePlan
                };
                store.Users[user.User.Id] = user;
                var response = UserReply(new SignupResponse { Code = MessageCodes.Users_Created }, store, user);
                response.DeviceToken = store.IssueDevice(user);
                return response;
            }, needsDevice: false, needsUser: false);

            Api<SignInRequest, SignInResponse>("/users/signin", (request, _) =>
            {
                var user = store.FindByEmail(request.Email);
                if (user == null || user.Password != request.Password)
                    return Fail<SignInResponse>(MessageCodes.Users_InvalidEmailOrPassword);
                user.User.LastSeenOn = DatesHelper.Now;
                var response = UserReply(new SignInResponse(), store, user);
                response.Stories = user.Stories;
                response.DeviceToken = store.IssueDevice(user);
                return response;
            }, needsDevice: false, needsUser: false);

            Api<GetUserRequest, GetUserResponse>("/users/get", (request, user) => UserReply(new GetUserResponse(), store, user));

            Api<UpdateUserRequest, UpdateUserResponse>("/users/update", (request, user) =>
            {
                if (string.IsNullOrEmpty(request.Name))
                    return Fail<UpdateUserResponse>(MessageCodes.Users_MissingName);
                if (!ValidationHelper.IsValidEmail(request.Email))
                    return Fail<UpdateUserResponse>(MessageCodes.Users_InvalidEmail);
                var owner = store.FindByEmail(request.Email);
                if (owner != null && owner != user)
                    return Fail<UpdateUserResponse>(MessageCodes.Users_ExistingEmail);
                user.User.Name = request.Name;
                user.User.Email = request.Email;
                user.User.Country = request.Country;
                user.User.Phone = request.Phone;
                user.User.IsMale = request.IsMale;
                var response = UserReply(new UpdateUserResponse { Code = MessageCodes.Users_Updated }, store, user);
                response.IsCompleted = true;
                return response;
            });

            Api<SignoutRequest, SignoutResponse>("/users/signout", (request, user) =>
            {
                user.Devices.Remove(request.DeviceLog.Id);
                store.Devices.Remove(request.DeviceLog.Id);
                return new SignoutResponse();
            });

            Api<RegisterDeviceRequest, RegisterDeviceResponse>("/devices/register", (request, user) =>
                new RegisterDeviceResponse { DeviceToken = store.IssueDevice(user) }, needsDevice: false, needsUser: false);

            Api<AddStoryRequest, AddStoryResponse>("/stories/add", (request, user) =>
            {
                if (string.IsNullOrWhiteSpace(request.Text))
                    return Fail<AddStoryResponse>(MessageCodes.Publish_EnterText);
                var code = AddStory(store, user, request, request.Accounts, request.AddToNotebook, request.Text, request.Files, request.Schedule, null, out var story);
                return new AddStoryResponse { HasErrors = story == null, Code = code, Story = story };
            });

            Api<AddUploadStoryRequest, AddUploadStoryResponse>("/stories/upload", (request, user) =>
            {
                if (request.Files == null || !request.Files.Any())
                    return Fail<AddUploadStoryResponse>(MessageCodes.Publish_AddImages);
                var code = AddStory(store, user, request, request.Accounts, request.AddToNotebook, null, request.Files, request.Schedule, null, out var story);
                return new AddUploadStoryResponse { HasErrors = story == null, Code = code, Story = story };
            });

            Api<CheckinStoryRequest, CheckinStoryResponse>("/stories/checkin", (request, user) =>
            {
                if (request.Place == null)
                    return Fail<CheckinStoryResponse>(MessageCodes.Publish_SelectPlace);
                var code = AddStory(store, user, request, request.Accounts, false, request.Text, request.Files, null, request.Place.Name, out var story);
                return new CheckinStoryResponse { HasErrors = story == null, Code = code, Story = story };
            });

            Api<GetStoriesRequest, GetStoriesResponse>("/stories/get", (request, user) =>
            {
                IEnumerable<Story> stories = user.Stories;
                if (request.IsInNotebook)
                    stories = stories.Where(s => s.IsInNotebook);
                else if (!string.IsNullOrEmpty(request.StoryId))
                {
                    stories = stories.Where(s => s.Id == request.StoryId);
                    if (!stories.Any())
                        return Fail<GetStoriesResponse>(MessageCodes.Story_NotFound);
                }
                else if (!string.IsNullOrEmpty(request.AccountId))
                    stories = stories.Where(s => s.Accounts.Any(a => a.Account == request.AccountId));
                return new GetStoriesResponse { Stories = stories.OrderByDescending(s => s.SubmittedOn).ToList() };
            });

            Api<GetAccountsRequest, GetAccountsResponse>("/accounts/get", (request, user) =>
                new GetAccountsResponse { Accounts = user.Accounts.Select(a => a.Account).Where(a => request.AccountIds != null && request.AccountIds.Contains(a.Id)).ToList() });

            Api<GetAllAccountsRequest, GetAllAccountsResponse>("/accounts/getall", (request, user) =>
                new GetAllAccountsResponse { Accounts = user.VisibleAccounts });

            Api<UpdateAccountRequest, UpdateAccountResponse>("/accounts/update", (request, user) =>
            {
                var linked = user.Accounts.FirstOrDefault(a => a.Account.Id == request.AccountId);
                if (linked == null)
                    return Fail<UpdateAccountResponse>(MessageCodes.Accounts_NotFound);
                if (!string.IsNullOrEmpty(request.Name))
                {
                    if (user.Accounts.Any(a => a != linked && a.Account.Name == request.Name))
                        return Fail<UpdateAccountResponse>(MessageCodes.Accounts_NameAlreadyExist);
                    linked.Account.Name = request.Name;
                }
                if (request.PrivacyLevel != null)
                    linked.Account.SelectedPrivacyLevel = request.PrivacyLevel;
                return new UpdateAccountResponse { Code = MessageCodes.Accounts_Updated, IsCompleted = true, Accounts = user.VisibleAccounts };
            });

            Api<DeleteAccountRequest, DeleteAccountResponse>("/accounts/delete", (request, user) =>
            {
                var linked = user.Accounts.FirstOrDefault(a => a.Account.Id == request.AccountId);
                if (linked == null)
                    return Fail<DeleteAccountResponse>(MessageCodes.Accounts_NotFound);
                if (request.IsPermenantDelete)
                    user.Accounts.Remove(linked);
                else
                    linked.IsHidden = true;
                return new DeleteAccountResponse { Code = request.IsPermenantDelete ? MessageCodes.Accounts_Deleted : MessageCodes.Accounts_Hidden, Accounts = user.VisibleAccounts };
            });

            Api<SearchPlacesRequest, SearchPlacesResponse>("/places/search", (request, user) =>
            {
                var places = store.Catalogue.Places
                    .Select(p => new Place { Id = p.Id, Name = p.Name, ImageUrl = p.ImageUrl, ImageMargin = p.ImageMargin ?? new Margin(), Latitude = p.Latitude, Longitude = p.Longitude, Distance = Math.Round(Store.Distance(request.Latitude, request.Longitude, p.Latitude, p.Longitude)) })
                    .Where(p => p.Distance <= SEARCH_RADIUS && (string.IsNullOrEmpty(request.SearchTerm) || p.Name.Contains(request.SearchTerm, StringComparison.OrdinalIgnoreCase)))
                    .OrderBy(p => p.Distance);
                return new SearchPlacesResponse { Places = places.ToList() };
            });

            Api<LogErrorRequest, LogErrorResponse>("/operations/logerror", (request, user) =>
            {
                var report = $"{request.Platform} {request.Version} user {request.UserId} device {request.DeviceId}: {request.ErrorDetails}";
                store.ErrorReports.Add(report);
                Console.WriteLine("Error report: " + report);
                return new LogErrorResponse();
            }, needsDevice: false, needsUser: false);

            // The web flow that links an account: the page's browser opens /{type}/connect (or the
            // network's /{type}/callback) with the UserToken header and lands on /app.
            IResult Connect(string type, HttpContext context)
            {
                lock (store)
                {
                    var user = User(store, context);
                    if (user == null)
                        return Results.Redirect("/app?Error=" + (int)MessageCodes.NotAuthorized);
                    var account = store.Link(user, type);
                    return account == null
                        ? Results.Redirect("/app?Error=" + (int)MessageCodes.Subscription_NotAllowedType)
                        : Results.Redirect("/app?Token=" + account.Id);
                }
            }
            app.MapGet("/{type}/connect", Connect);
            app.MapGet("/{type}/callback", Connect);
            app.MapGet("/app", () => Results.Text("Veltatec"));
            return app;
        }

        private static UserRecord User(Store store, HttpContext context)
        {
            var token = context.Request.Headers["UserToken"].FirstOrDefault();
            return token != null && store.Users.TryGetValue(token, out var user) ? user : null;
        }

        private static T Fail<T>(MessageCodes code) where T : BaseResponse, new() => new T { HasErrors = true, Code = code };

        /// <summary>
        /// Fills what every user reply carries: the user, the plan, the visible accounts and the
        /// account types.
        /// </summary>
        private static T UserReply<T>(T response, Store store, UserRecord user) where T : BaseResponse
        {
            dynamic reply = response;
            reply.User = user.User;
            reply.Subscription = user.Subscription;
            reply.Accounts = user.VisibleAccounts;
            reply.AccountTypes = store.TypesFor(user.Subscription);
            reply.AllAccountTypes = store.Catalogue.AccountTypes;
            return response;
        }

        /// <summary>
        /// Stores a story for the user's accounts and notebook; null with the refusal's code when
        /// there is no target or an account isn't the user's.
        /// </summary>
        private static MessageCodes AddStory(Store store, UserRecord user, BaseRequest request, List<string> accounts, bool notebook, string text, List<FileInfo> files, long? schedule, string location, out Story story)
        {
            story = null;
            accounts = accounts ?? new List<string>();
            if (!accounts.Any() && !notebook)
                return MessageCodes.Publish_SelectAccounts;
            if (accounts.Any(id => !user.VisibleAccounts.Any(a => a.Id == id)))
                return MessageCodes.Accounts_NotFound;
            var queued = schedule != null && schedule > DatesHelper.Now;
            story = new Story
            {
                Id = Store.NewId(),
                Text = text,
                Files = files?.Select(f => f.Name).ToList(),
                Accounts = accounts.Select(id => new SendResult { Account = id, Status = queued ? MessageCodes.Story_Queued : MessageCodes.Story_Success }).ToList(),
                Location = location,
                IsInNotebook = notebook,
                Schedule = schedule,
                DeviceId = request.DeviceLog.Id,
                DeviceName = request.DeviceLog.FriendlyName,
                SubmittedOn = DatesHelper.Now,
                SentOn = queued ? (long?)null : DatesHelper.Now
            };
            user.Stories.Add(story);
            return MessageCodes.Story_PublishSuccess;
        }
    }
}
