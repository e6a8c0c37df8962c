namespace Veltatec.Common.Model.Enums
{
	/// <summary>
	/// Result codes exchanged as numbers. Codes are grouped by range: 0-99 general, 100s users,
	/// 200s accounts, 300s stories, 400s subscription, 500s publishing, 1000s networks, 2000s
	/// coupons. Renumbering breaks the other side.
	/// </summary>
	public enum MessageCodes
	{
		/// <summary>
		/// The operation succeeded
		/// </summary>
		Success = 0,

		/// <summary>
		/// Unknown error has occurred
		/// </summary>
		UnknownError = 1,

		/// <summary>
		/// The request is invalid, check for missing/wrong values
		/// </summary>
		InvalidRequest = 2,

		/// <summary>
		/// The user is not authorized to perform this action
		/// </summary>
		NotAuthorized = 3,

		/// <summary>
		/// Unknown device, to continue please re-install the app.
		/// </summary>
		UnknownDevice = 4,

		/// <summary>
		/// No code specified.
		/// </summary>
		None = 5,

		/// <summary>
		/// Network is not available.
		/// </summary>
		NetworkNotAvailable = 6,

		/// <summary>
		/// The settings could not be saved.
		/// </summary>
		ExportSettingsError = 7,

		#region Users

		/// <summary>
		/// Sits in the general range even though it falls inside the Users region.
		/// </summary>
		NotSupported = 99,

		/// <summary>
		/// The account(s) created successfully.
		/// </summary>
		Users_Created = 100,

		/// <summary>
		/// The account(s) updated successfully.
		/// </summary>
		Users_Updated = 101,

		/// <summary>
		/// The account(s) deleted successfully.
		/// </summary>
		Users_Deleted = 102,

		/// <summary>
		/// The account(s) doesn't exist.
		/// </summary>
		Users_NotFound = 103,

		/// <summary>
		/// A user is already registered with the same email address.
		/// </summary>
		Users_ExistingEmail = 104,

		/// <summary>
		/// The password is too short
		/// </summary>
		Users_WeakPassword = 105,

		/// <summary>
		/// The email format is not valid.
		/// </summary>
		Users_InvalidEmail = 106,

		/// <summary>
		/// Passwords not match.
		/// </summary>
		Users_PasswordsNotMatch = 107,

		/// <summary>
		/// Please enter your email.
		/// </summary>
		Users_MissingEmail = 108,

		/// <summary>
		/// Please enter a password.
		/// </summary>
		Users_MissingPassword = 109,

		/// <summary>
		/// Please confirm your password.
		/// </summary>
		Users_MissingPasswordConfirm = 110,

		/// <summary>
		/// The email or password is wrong.
		/// </summary>
		Users_InvalidEmailOrPassword = 111,

		/// <summary>
		/// The user not enabled.
		/// </summary>
		User_NotEnabled = 112,

		/// <summary>
		/// Name must be entered.
		/// </summary>
		Users_MissingName = 113,

		/// <summary>
		/// The user has been activated successfully.
		/// </summary>
		Users_EmailActivated = 114,

		/// <summary>
		/// Reserved codes with no description keep their numbers so that later codes do not shift.
		/// </summary>
		Users_InvalidActivationCode = 115,

		Users_InvalidResetCode = 116,

		/// <summary>
		/// The password has been updated successfully.
		/// </summary>
		Users_PasswordUpdated = 117,

		/// <summary>
		/// Named with the User_ prefix rather than Users_, like User_NotEnabled. Code that matches
		/// on names must use this exact spelling.
		/// </summary>
		User_RequestAlreadyCompleted = 118,

		Users_ExpiredResetCode = 119,

		/// <summary>
		/// Invalid old password.
		/// </summary>
		Users_InvalidOldPassword = 120,

		Users_NotSupportedProvider = 121,

		Users_BlockedEmailAddress = 122,

		Users_InactiveEmail = 123,

		#endregion Users

		#region Accounts

		/// <summary>
		/// The account(s) created successfully.
		/// </summary>
		Accounts_Created = 200,

		/// <summary>
		/// The account(s) updated successfully.
		/// </summary>
		Accounts_Updated = 201,

		/// <summary>
		/// The account(s) deleted successfully.
		/// </summary>
		Accounts_Deleted = 202,

		/// <summary>
		/// The account(s) hidden.
		/// </summary>
		Accounts_Hidden = 203,

		/// <summary>
		/// The account(s) doesn't exist.
		/// </summary>
		Accounts_NotFound = 204,

		/// <summary>
		/// An account with the same name already exist.
		/// </summary>
		Accounts_NameAlreadyExist = 205,

		/// <summary>
		/// The accounts were reloaded.
		/// </summary>
		RefreshCompleted = 206,

		#endregion Accounts

		#region Story

		/// <summary>
		/// The story published successfully.
		/// </summary>
		Story_Success = 301,

		/// <summary>
		/// The story published successfully on some devices and failed on others..
		/// </summary>
		Story_PartialSuccess = 302,

		/// <summary>
		/// The story published failed on all devices.
		/// </summary>
		Story_Failed = 303,

		/// <summary>
		/// The notebook story published successfully.
		/// </summary>
		Story_PublishSuccess = 304,

		/// <summary>
		/// Error occurred.
		/// </summary>
		Story_PublishError = 305,

		/// <summary>
		/// Some stories published successfully.
		/// </summary>
		Story_PublishPartialSuccess = 306,

		/// <summary>
		/// The place supplied is not found.
		/// </summary>
		Story_PlaceNotFound = 307,

		/// <summary>
		/// User with 'Free' subscription cannot schedule story to publish later than 2 days.
		/// </summary>
		Story_ScheduleLimitReached = 308,

		/// <summary>
		/// Story with the specified id does not exist.
		/// </summary>
		Story_NotFound = 309,

		/// <summary>
		/// Last story still in progress.
		/// </summary>
		Story_InProgress = 310,

		/// <summary>
		/// A story were sent to the same accounts during the past 10 minutes.
		/// </summary>
		Story_DuplicatePost = 311,

		/// <summary>
		/// The story waits for its schedule.
		/// </summary>
		Story_Queued = 312,


		#endregion Story

		#region Subscription

		/// <summary>
		/// You need 'Veltatec Pro' to use this feature.
		/// </summary>
		Subscription_NoMultipleAccounts = 401,

		/// <summary>
		/// Can't add any more accounts, please upgrade your account to add more accounts.
		/// </summary>
		Subscription_MaxAccountLimit = 402,

		/// <summary>
		/// This story had the account type that is not allowed with your account 'Subscription'.
		/// </summary>
		Subscription_NotAllowedType = 403,

		/// <summary>
		/// Your account has been used on too many devices.
		/// </summary>
		Subscription_MaxDevicesLimit = 404,

		/// <summary>
		/// The subscription doesn't need an extension.
		/// </summary>
		Subscription_ExtendNotRequired = 405,

		/// <summary>
		/// End users must always specify a valid User
		/// </summary>
		Subscription_UserIsMissing = 406,

		/// <summary>
		/// These two codes end the subscription range at 408.
		/// </summary>
		Subscription_NotFound = 407,

		Subscription_InvalidType = 408,
		#endregion Subscription

		#region Publish

		/// <summary>
		/// You must select one/more accounts.
		/// </summary>
		Publish_SelectAccounts = 501,

		/// <summary>
		/// Images required for one/many of the selected accounts.
		/// </summary>
		Publish_AddImages = 502,

		/// <summary>
		/// Publish_EnterText sits between the account check and the place check in the numbering.
		/// </summary>
		Publish_EnterText = 503,

		/// <summary>
		/// Please select a place (checkin).
		/// </summary>
		Publish_SelectPlace = 504,

		/// <summary>
		/// The text you entered was longer than the maximum allowed characters.
		/// </summary>
		Publish_LongText = 505,

		#endregion Publish

		#region 3rd Parties

		/// <summary>
		/// Network-specific codes start at 1001. VK codes start at 1051.
		/// </summary>
		AppNet_PartialSuccess = 1001,

		AppNet_NotEnoughSpace = 1002,

		#region VK
		/// <summary>
		/// VK required verification.
		/// </summary>
		VK_VerificationRequired = 1051,
		#endregion VK

		#endregion 3rd Parties

		#region Coupons

		/// <summary>
		/// Sorry, this coupon does not exist.
		/// </summary>
		Coupon_NotFound = 2001,

		/// <summary>
		/// Sorry, this coupon is not active now, it will be activated in {0}.
		/// </summary>
		Coupon_NotActive = 2002,

		/// <summary>
		/// Sorry, this coupon already used.
		/// </summary>
		Coupon_AlreadyUsed = 2003,

		/// <summary>
		/// Your subscription not authorized to download this coupon.
		/// </summary>
		Coupon_NotAuthorized = 2004
		#endregion Coupons
	}
}
