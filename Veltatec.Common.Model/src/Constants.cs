/*
 * Holds the compile-time constants shared by the request and response classes: operation names
 * that request classes return from OperationType, service addresses, account-type and field
 * identifiers, privacy levels and size limits. Every member is a const, so its value is copied
 * into each assembly that reads it when that assembly is built. A changed value reaches other
 * assemblies only after they are rebuilt. Several groups repeat the same literal text instead of
 * referring to one another, so related values have to be kept in step by hand.
 */
namespace Veltatec.Common.Model
{
	using System;

	public static class Constants
	{
		/// <summary>
		/// USER_TOKEN and TOKEN are different strings, so code that reads under one key will not
		/// find a value stored under the other.
		/// </summary>
		public const string USER_TOKEN = "UserToken";
		public const string TOKEN = "Token";
		public const string ERROR = "Error";
		/// <summary>
		/// User.IsMale is a bool? with three states (null, true, false); these three strings are
		/// separate from it, and nothing in this class converts between the two forms.
		/// </summary>
		public const string NOT_SPECIFIED = "NotSpecified";
		public const string MALE = "Male";
		public const string FEMALE = "Female";
		/// <summary>
		/// No unit is given for these limits. The single-file bound 20480 is below the combined
		/// bound 25600, so two files each at the single limit (40960 together) already exceed the
		/// combined bound.
		/// </summary>
		public const int MAX_FILES_COUNT = 20;
		public const int MAX_SINGLE_FILE_SIZE = 20480;
		public const int MAX_FILES_SIZE = 25600;
		/// <summary>
		/// AddStoryRequest.Text and CheckinStoryRequest.Text are plain strings with no length bound
		/// of their own, so any check against this value happens outside those classes.
		/// </summary>
		public const int MAX_TEXT_LENGTH = 8000;

		/// <summary>
		/// BaseRequest's constructor assigns this value to Key on every request it builds, so every
		/// message type sends the same value unless Key is overwritten after construction.
		/// </summary>
		public const string KEY = "YOUR_REQUEST_KEY_HERE";

		/// <summary>
		/// Each feature name carries a Feature_ prefix, which keeps it distinct from same-worded
		/// values elsewhere, such as StoryTypes.CHECKIN and Operations.STORY_CHECKIN, both
		/// "Checkin".
		/// </summary>
		public static class Features
		{
			public const string TEXT = "Feature_Text";
			public const string IMAGES = "Feature_Images";
			public const string CHECKIN = "Feature_Checkin";
			public const string UPLOAD_IMAGE = "Feature_UploadImage";
			public const string UPLOAD_FILE = "Feature_UploadFile";
			public const string BROWSE = "Feature_Browse";
		}

		/// <summary>
		/// MULTI_SELECT_LIST is a separate value from LIST, so code that switches on these strings
		/// needs its own case for each.
		/// </summary>
		public static class FieldTypes
		{
			public const string TEXT = "Text";
			public const string INTEGER = "Integer";
			public const string NUMBER = "Number";
			public const string BOOLEAN = "Boolean";
			public const string DATE = "Date";
			public const string DATE_TIME = "DateTime";
			public const string TIME = "Time";
			public const string LIST = "List";
			public const string MULTI_SELECT_LIST = "MultiSelectList";
			public const string URL = "URL";
			public const string EMAIL = "Email";
		}

		public static class DefaultImages
		{
			public const string VK = "http://vk.com/images/camera_200.gif";
		}

		/// <summary>
		/// Account type identifiers are lower case, and ordinary string equality is case-sensitive,
		/// so "Facebook" does not equal FACEBOOK. AuthURL has entries for ten of these names only.
		/// GOOGLEPLUS, INSTAGRAM, POCKET, PINTEREST, FLICKR, VELTATEC_NOTEBOOK and the LinkedIn and
		/// Facebook sub-kinds have no entry there.
		/// </summary>
		public static class AccountTypes
		{
			public const string FACEBOOK = "facebook";
			public const string TWITTER = "twitter";
			public const string LINKEDIN = "linkedin";
			public const string TUMBLR = "tumblr";
			public const string VK = "vk";
			public const string XING = "xing";
			public const string YAMMER = "yammer";
			public const string WEIBO = "weibo";
			public const string VELTATEC_NOTEBOOK = "notebook";

			public const string GOOGLEPLUS = "googleplus";
			public const string INSTAGRAM = "instagram";
			public const string APPNET = "appnet";
			public const string POCKET = "pocket";
			public const string FOURSQUARE = "foursquare";
			public const string PINTEREST = "pinterest";
			public const string FLICKR = "flickr";

			/// <summary>
			/// These sub-kinds are values distinct from LINKEDIN and FACEBOOK, so a comparison
			/// against LINKEDIN matches neither LINKEDIN_COMPANY nor LINKEDIN_ACCOUNT.
			/// </summary>
			public const string LINKEDIN_COMPANY = "linkedin_company";
			public const string LINKEDIN_ACCOUNT = "linkedin_account";
			public const string FACEBOOK_PROFILE = "facebook_profile";
			public const string FACEBOOK_PAGE = "facebook_page";
			public const string FACEBOOK_GROUP = "facebook_group";
		}

		/// <summary>
		/// Admited values for
		/// Field.SUB_TYPE
		/// </summary>
		public static class Fields
		{
			/// <summary>
			/// Every value after SUB_TYPE starts with a provider prefix such as Yammer_ or
			/// Facebook_, so fields for different providers can share the one key without clashing.
			/// </summary>
			public const string SUB_TYPE = "subtype";

			public const string YAMMER_EMAIL = "Yammer_Email";
			public const string YAMMER_FULL_NAME = "Yammer_FullName";
			public const string YAMMER_NETWORK_NAME = "Yammer_NetworkName";
			public const string YAMMER_NETWORK_ID = "Yammer_NetworkId";

			public const string LINKEDIN_FULL_NAME = "LinkedIn_FullName";
			public const string LINKEDIN_EMAIL = "LinkedIn_Email";
			public const string LINKEDIN_COMPANY_NAME = "LinkedIn_CompanyName";
			public const string LINKEDIN_COMPANY_UNIVERAL_NAME = "LinkedIn_CompanyUniversalName";

			public const string VK_FULL_NAME = "VK_FullName";
			public const string VK_SCREEN_NAME = "VK_ScreenName";
			public const string VK_NICK_NAME = "VK_NickName";

			public const string XING_FULL_NAME = "Xing_FullName";
			public const string XING_EMAIL = "Xing_Email";
			public const string XING_DISPLAY_NAME = "Xing_DisplayName";
			public const string XING_PAGE_NAME = "Xing_PageName";

			public const string TWITTER_SCREEN_NAME = "Twitter_ScreenName";
			public const string TWITTER_FULL_NAME = "Twitter_FullName";

			public const string FACEBOOK_EMAIL = "Facebook_Email";
			public const string FACEBOOK_FULL_NAME = "Facebook_FullName";
			public const string FACEBOOK_PAGE_NAME = "Facebook_PageName";
			public const string FACEBOOK_PAGE_USERNAME = "Facebook_PageUsername";
			public const string FACEBOOK_PAGE_CATEGORY = "Facebook_PageCategory";
			public const string FACEBOOK_GROUP_NAME = "Facebook_GroupName";
			public const string FACEBOOK_GROUP_PRIVACY = "Facebook_GroupPrivacy";

			public const string TUMBLR_USERNAME = "Tumblr_Username";
			public const string TUMBLR_BLOGNAME = "Tumblr_BlogName";
			public const string TUMBLR_BLOGTITLE = "Tumblr_BlogTitle";

			public const string WEIBO_NAME = "Weibo_Name";
			public const string WEIBO_SCREEN_NAME = "Weibo_ScreenName";

			public const string FOURSQUARE_FULLNAME = "Foursquare_FullName";
			public const string FOURSQUARE_EMAIL = "Foursquare_Email";

			public const string APPNET_FULLNAME = "AppNet_FullName";
			public const string APPNET_USERNAME = "AppNet_Username";
		}

		public static class Links
		{
			/// <summary>
			/// None of the addresses below is built from BASE or API_BASE; each repeats its prefix
			/// as a literal, so changing a base value here leaves every other address unchanged.
			/// </summary>
			public const string BASE = "https://socialposter.example";
			public const string API_BASE = "https://api.socialposter.example";

			/// <summary>
			/// {0} Account type (eg. facebook, twitter, ...)
			/// </summary>
			public const string CONNECT = "https://socialposter.example/{0}/connect";

			/// <summary>
			/// CALLBACK has no placeholder, so string.Format returns it unchanged even when given
			/// an account type. CONNECT and BASE_CALLBACK do have one: string.Format(CONNECT,
			/// AccountTypes.VK) puts vk as the first path segment after the host.
			/// </summary>
			public const string CALLBACK = "https://socialposter.example/app";

			/// <summary>
			/// {0} Account type (eg. facebook, twitter, ...)
			/// </summary>
			public const string BASE_CALLBACK = "https://socialposter.example/{0}/callback";

			public const string ACCOUNTS_GET = "https://api.socialposter.example/accounts/get";
			public const string ACCOUNTS_GET_ALL = "https://api.socialposter.example/accounts/getall";
			public const string ACCOUNTS_UPDATE = "https://api.socialposter.example/accounts/update";
			public const string ACCOUNTS_DELETE = "https://api.socialposter.example/accounts/delete";

			public const string USERS_GET = "https://api.socialposter.example/users/get";
			public const string USERS_SIGNIN = "https://api.socialposter.example/users/signin";
			public const string USERS_SIGNOUT = "https://api.socialposter.example/users/signout";
			/// <summary>
			/// The path ends in signup although the member is named ADD, so a text search for an
			/// add path will not find this address.
			/// </summary>
			public const string USERS_ADD = "https://api.socialposter.example/users/signup";
			public const string USERS_UPDATE = "https://api.socialposter.example/users/update";

			public const string DEVICES_REGISTER = "https://api.socialposter.example/devices/register";

			public const string STORIES_GET = "https://api.socialposter.example/stories/get";
			public const string STORIES_ADD = "https://api.socialposter.example/stories/add";
			public const string STORIES_UPLOAD = "https://api.socialposter.example/stories/upload";
			public const string STORIES_CHECKIN = "https://api.socialposter.example/stories/checkin";

			public const string PLACES_SEARCH = "https://api.socialposter.example/places/search";

			public const string BASIC_SETTINGS = "https://api.socialposter.example/Settings";

			public const string OPERATIONS_LOG_ERROR = "https://api.socialposter.example/operations/logerror";
			
			/// <summary>
			/// Unlike its neighbours, this address points at VK's own OAuth host rather than at the
			/// service's hosts.
			/// </summary>
			public const string VK_SERVER_CALLBACK = "https://oauth.vk.com/blank.html";

			/// <summary>
			/// These pages sit under the BASE host, not API_BASE.
			/// </summary>
			public const string PAGES_FORGET_PASSWORD = "https://socialposter.example/forgetpassword";
			public const string PAGES_PRIVACY_POLICY = "https://socialposter.example/privacy";
			public const string PAGES_SUBSCRIPTION = "https://socialposter.example/subscription";
			public const string PAGES_USER_HOME = "https://socialposter.example/user";
			public const string PAGES_CHANGE_LOG = "https://socialposter.example/changelog";
		}

		/// <summary>
		/// Each member here is named after its AccountTypes counterpart. Code can pair an account
		/// type with its authorization endpoint only by matching member names, because the values
		/// share no text.
		/// </summary>
		public static class AuthURL
		{
			public const string FACEBOOK = "https://www.facebook.com/dialog/oauth";
			public const string TWITTER = "https://api.twitter.com/oauth/authorize";
			public const string LINKEDIN = "https://www.linkedin.com/uas/oauth2/authorization";
			public const string TUMBLR = "http://www.tumblr.com/oauth/authorize";
			public const string VK = "https://oauth.vk.com/authorize";
			public const string XING = "https://api.xing.com/v1/authorize";
			public const string YAMMER = "https://www.yammer.com/dialog/oauth";
			public const string WEIBO = "https://api.weibo.com/oauth2/authorize";
			public const string FOURSQUARE = "https://foursquare.com/oauth2/authenticate";
			public const string APPNET = "https://account.app.net/oauth/authenticate";
		}

		/// <summary>
		/// These are the strings that request classes return from OperationType.
		/// RegisterDeviceRequest has no value here and falls back to the type-name default in
		/// BaseRequest.
		/// </summary>
		public static class Operations
		{
			public const string ACCOUNT_HIDE = "DeleteAccount";
			public const string ACCOUNT_DELETE = "DeleteAccount";
			public const string ACCOUNT_UPDATE = "UpdateAccount";
			public const string ACCOUNT_GET = "GetAccount";
			public const string ACCOUNT_GET_ALL = "GetAccountsList";

			public const string USER_SIGNUP = "Signup";
			public const string USER_SIGNIN = "SignIn";
			public const string USER_FORGET_PASSWORD = "ForgetPassword";
			public const string USER_GET = "GetUser";
			public const string USER_UPDATE = "UpdateUser";
			public const string USER_CHANGE_PASSWORD = "ChangePassword";
			public const string USER_MIGRATE = "Migrate";
			public const string USER_SIGNOUT = "Signout";

			/// <summary>
			/// AddStoryRequest, AddUploadStoryRequest and CheckinStoryRequest return STORY_ADD,
			/// STORY_UPLOAD and STORY_CHECKIN. GetStoriesRequest chooses among the four GET values
			/// from its own fields.
			/// </summary>
			public const string STORY_ADD = "AddStory";
			public const string STORY_UPLOAD = "AddUploadStory";
			public const string STORY_GET = "GetStory";
			public const string STORY_GET_ALL = "GetAllStories";
			public const string STORY_GET_FOR_ACCOUNT = "GetAccountStories";
			public const string STORY_GET_NOTEBOOK = "GetNotebookStories";
			public const string STORY_CHECKIN = "Checkin";

			public const string SUBSCRIPTION_REQUEST_PURCHASE = "RequestNewPurchase";
			public const string SUBSCRIPTION_COMPLETE_PURCHASE = "CompletePurchase";
			public const string SUBSCRIPTION_REQUEST_EXTEND = "RequestExtension";
			public const string SUBSCRIPTION_CANCEL_RECURRENCE = "CancelRecurrence";

			public const string OPERATIONS_LOG_ERROR = "LogError";

			public const string PLACE_SEARCH = "SearchPlaces";
		}

		/// <summary>
		/// Privacy values are plain strings grouped by provider prefix.
		/// UpdateAccountRequest.PrivacyLevel is also a plain string, so its type accepts any text,
		/// including one provider's value sent for another provider's account.
		/// </summary>
		public static class PrivacyLevels
		{
			public const string LINKEDIN_ALL = "Privacy_LinkedIn_Everyone";
			public const string LINKEDIN_CONNECTIONS = "Privacy_LinkedIn_ConnectionsOnly";

			public const string VK_ALL = "Privacy_VK_Everyone";
			public const string VK_FRIENDS = "Privacy_VK_FriendsOnly";

			public const string FACEBOOK_SYSTEM = "Privacy_Facebook_System";
			public const string FACEBOOK_FRIENDS = "Privacy_Facebook_Friends";
			public const string FACEBOOK_FRIENDS_OF_FRIENDS = "Privacy_Facebook_FriendsOfFriends";
			public const string FACEBOOK_ALL = "Privacy_Facebook_All";
			public const string FACEBOOK_ME_ONLY = "Privacy_Facebook_MeOnly";

			public const string FOURSQUARE_PUBLIC = "Privacy_Foursquare_Public";
			public const string FOURSQUARE_PRIVATE = "Privacy_Foursquare_Private";
		}

		public static class PushNotificationTypes
		{
			/// <summary>
			/// Holds the same string as AccountTypes.VELTATEC_NOTEBOOK. The two are separate
			/// constants, so changing one does not change the other.
			/// </summary>
			public const string NOTEBOOK = "notebook";
			/// <summary>
			/// These values are lower case, unlike StoryTypes and Operations, so any comparison
			/// must use exactly the case shown.
			/// </summary>
			public const string SEND_STATUS = "sendstatus";
			public const string UPDATE = "update";
		}

		/// <summary>
		/// StoryTypes.CHECKIN holds the same text as Operations.STORY_CHECKIN, but they are
		/// separate constants, so editing one leaves the other unchanged.
		/// </summary>
		public static class StoryTypes
		{
			public const string SHARE = "Share";
			public const string UPLOAD = "Upload";
			public const string CHECKIN = "Checkin";
		}
	}
}
