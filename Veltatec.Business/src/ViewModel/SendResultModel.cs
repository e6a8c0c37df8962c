/*
 * Shows the outcome of sending a story to one account. The account is looked up by ID among the
 * user's accounts when the model is built, and the status code selects both a status image and a
 * localized message.
 */
using Veltatec.Common.Helpers;
using Veltatec.Common.Model;
using Veltatec.Common.Model.Enums;
using Newtonsoft.Json;
using System;
using System.Linq;
using Windows.ApplicationModel.Resources;
using Windows.UI.Xaml.Media.Imaging;

namespace Veltatec.Business.ViewModel
{
  public class SendResultModel : BaseModel<SendResult>
  {
    private const string _SUCCESS= "success";
    private const string _FAILED= "error";
    private const string _IN_PROGRESS= "inprogress";
    private const string _ALERT= "alert";

    private AccountModel _account;

    public SendResultModel( SendResult data ):
      base( data )
    {
      _account= SettingsManager.User.Accounts.FirstOrDefault(a => a.Data.Id == data.Account);
    }

    [JsonIgnore]
    public AccountModel Account => _account;

    [JsonIgnore]
    public Uri TypeImage => Account.Photo;

    [JsonIgnore]
    public Uri StatusImage
    {
      get {
        // In progress maps to the inprogress image. Queued and success share the success image,
        // failed and publish error share the error image, and any other status shows alert.
        var image= Data.Status == MessageCodes.Story_InProgress ? _IN_PROGRESS :
                      Data.Status == MessageCodes.Story_Queued || Data.Status == MessageCodes.Story_Success ? _SUCCESS :
                      Data.Status == MessageCodes.Story_Failed || Data.Status == MessageCodes.Story_PublishError ? _FAILED : _ALERT;

        return new Uri(String.Format("ms-appx:///Images/{0}.png", image), UriKind.RelativeOrAbsolute);
      }
    }

    [JsonIgnore]
    public string Message => ResourceHelper.Messages.GetString(((int)Data.Status).ToString());
  }
}
