/*
 * Holds an editable copy of a user's profile, along with the gender options for a picker. The
 * constructor maps the nullable IsMale flag to a Gender key: null becomes the empty key, true
 * becomes Constants.MALE and false becomes Constants.FEMALE. IsMale maps the chosen key back the
 * same way.
 */
using Veltatec.Common.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.ApplicationModel.Resources;

namespace Veltatec.Business.ViewModel
{
  public class UserModel : BaseModel<User>
  {
    public UserModel( User user ) :
      base( user )
    {
      Name= user.Name;
      Email= user.Email;
      Phone= user.Phone;
      Country= user.Country;

      Genders= new List<KeyValue>();
      // The empty key lets the not-specified choice map back to a null IsMale.
      Genders.Add(new KeyValue(){ Key= "", Value= ResourceHelper.Lookup.GetString(Constants.NOT_SPECIFIED) });
      Genders.Add(new KeyValue(){ Key= Constants.MALE, Value= ResourceHelper.Lookup.GetString(Constants.MALE) });
      Genders.Add(new KeyValue(){ Key= Constants.FEMALE, Value= ResourceHelper.Lookup.GetString(Constants.FEMALE) });

      Gender= user.IsMale == null ? "" : (user.IsMale.Value ? Constants.MALE : Constants.FEMALE);
    }

    public string Name { get; set; }
    public string Email { get; set; }
    public string Phone { get; set; }
    public string Gender { get; set; }
    public string Country { get; set; }

    [JsonIgnore]
    public List<KeyValue> Genders { get; set; }

    [JsonIgnore]
    public bool? IsMale
    {
      get {
        if( String.IsNullOrEmpty(Gender) )
          return null;

        FirePropertyChanged(nameof(Gender));
        return Gender == Constants.MALE;
      }
    }

    public override void Refresh()
    {
      // Notifies bindings of the editable copies before the base refresh runs.
      FirePropertyChanged(nameof(Name), nameof(Email), nameof(Phone), nameof(Gender), nameof(Country));
      base.Refresh();
    }
  }
}
