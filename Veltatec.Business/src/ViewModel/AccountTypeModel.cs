/*
 * Maps an account type's key to its icon path, localized display name and sign-in URL, each
 * computed fresh on every read, and lets an AccountType convert implicitly to this model.
 */
using Veltatec.Common.Model;
using Newtonsoft.Json;
using System;
using Windows.ApplicationModel.Resources;

namespace Veltatec.Business.ViewModel
{
  /// <summary>
  /// Wraps an account type for display and sign-in.
  /// </summary>
  public class AccountTypeModel : BaseModel<AccountType>
  {
    public AccountTypeModel( AccountType data ):
      base( data )
    {
    }

    [JsonIgnore]
    public Uri Icon
    {
      get {
        // The icon file name is the type key, the same image AccountModel uses as its default
        // photo.
        return new Uri(String.Format("ms-appx:///Images/accounts/{0}.png", Data.Key));
      }
    }

    /// <summary>
    /// The display name is looked up by the type key, the same lookup AccountModel uses for its
    /// first tag.
    /// </summary>
    [JsonIgnore]
    public string Name => ResourceHelper.Lookup.GetString(Data.Key);

    [JsonIgnore]
    public string AuthorizationUrl
    {
      get {
        // The key is checked against each known type in order; a key matching none of them gives
        // null.
        return Data.Key == Constants.AccountTypes.YAMMER ? Constants.AuthURL.YAMMER :
        Data.Key == Constants.AccountTypes.VK ? Constants.AuthURL.VK :
        Data.Key == Constants.AccountTypes.XING ? Constants.AuthURL.XING :
        Data.Key == Constants.AccountTypes.FACEBOOK ? Constants.AuthURL.FACEBOOK :
        Data.Key == Constants.AccountTypes.TWITTER ? Constants.AuthURL.TWITTER :
        Data.Key == Constants.AccountTypes.TUMBLR ? Constants.AuthURL.TUMBLR :
        Data.Key == Constants.AccountTypes.LINKEDIN ? Constants.AuthURL.LINKEDIN :
        Data.Key == Constants.AccountTypes.WEIBO ? Constants.AuthURL.WEIBO :
        Data.Key == Constants.AccountTypes.FOURSQUARE ? Constants.AuthURL.FOURSQUARE :
        Data.Key == Constants.AccountTypes.APPNET ? Constants.AuthURL.APPNET : null;
      }
    }

    #region Operators
    public static implicit operator AccountTypeModel( AccountType type )
    {
      // A null type converts to null rather than to a model wrapping null.
      if( type != null )
        return new AccountTypeModel(type);

      return null;
    }
    #endregion
  }
}
