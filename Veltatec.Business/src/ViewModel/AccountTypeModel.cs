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

    [JsonIgnore]
    public string Name => ResourceHelper.Lookup.GetString(Data.Key);

    [JsonIgnore]
    public string AuthorizationUrl
    {
      get {
        return Data.Key == "yammer" ? "https://www.yammer.com/dialog/oauth" :
        Data.Key == "vk" ? "https://oauth.vk.com/authorize" :
        Data.Key == "xing" ? "https://api.xing.com/v1/authorize" :
        Data.Key == "facebook" ? "https://www.facebook.com/dialog/oauth" :
        Data.Key == "twitter" ? "https://api.twitter.com/oauth/authorize" :
        Data.Key == "tumblr" ? "http://www.tumblr.com/oauth/authorize" :
        Data.Key == "linkedin" ? "https://www.linkedin.com/uas/oauth2/authorization" :
        Data.Key == "weibo" ? "https://api.weibo.com/oauth2/authorize" :
        Data.Key == "foursquare" ? "https://foursquare.com/oauth2/authenticate" :
        Data.Key == "appnet" ? "https://account.app.net/oauth/authenticate" : null;
      }
    }

    #region Operators
    public static implicit operator AccountTypeModel( AccountType type )
    {
      if( type != null )
        return new AccountTypeModel(type);

      return null;
    }
    #endregion
  }
}
