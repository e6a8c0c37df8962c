/*
 * Turns a subscription's limits and flags into localized strings for a plan summary. Each numeric
 * limit reads as the localized Unlimited when it is null. Flags go through GetYesNoString, and the
 * expiry date reads Never when there is none.
 */
using Veltatec.Common.Model;
using Newtonsoft.Json;
using System;
using Windows.ApplicationModel.Resources;

namespace Veltatec.Business.ViewModel
{
  public class SubscriptionModel : BaseModel<Subscription>
  {
    const string _YES= "Yes";
    const string _NO= "No";
    const string _UNLIMITED= "Unlimited";
    const string _NEVER= "Never";
    const string _MONTHS= "Months";

    public SubscriptionModel( Subscription subscription ):
      base( subscription )
    {
    }

    [JsonIgnore]
    public string Schedules
    {
      get {
        if( Data.NumberOfSchedules == null )
          return ResourceHelper.Lookup.GetString(_UNLIMITED);

        // Null was handled above. A count above zero is shown as a number, while zero or less is
        // shown as the localized No.
        return Data.NumberOfSchedules > 0 ? Data.NumberOfSchedules.ToString() : GetYesNoString(false);
      }
    }

    [JsonIgnore]
    public string Accounts
    {
      get {
        if( Data.NumberOfAccounts == null )
          return ResourceHelper.Lookup.GetString(_UNLIMITED);

        return Data.NumberOfAccounts.ToString();
      }
    }

    [JsonIgnore]
    public string Images
    {
      get {
        if( Data.NumberOfImages == null )
          return ResourceHelper.Lookup.GetString(_UNLIMITED);

        return Data.NumberOfImages.ToString();
      }
    }

    [JsonIgnore]
    public string History
    {
      get {
        if( Data.HistoryPeriod == null )
          return ResourceHelper.Lookup.GetString(_UNLIMITED);

        // A period of 12 gives "12" followed by the localized Months word.
        return String.Format("{0} {1}", Data.HistoryPeriod, ResourceHelper.Lookup.GetString(_MONTHS));
      }
    }

    [JsonIgnore]
    public string Devices
    {
      get {
        if( Data.NumberOfDevices == null )
          return ResourceHelper.Lookup.GetString(_UNLIMITED);

        return Data.NumberOfDevices.ToString();
      }
    }

    [JsonIgnore]
    public string Notebook
    {
      get {
        return GetYesNoString(Data.IsNotebookEnabled);
      }
    }

    [JsonIgnore]
    public string Checkin
    {
      get {
        return GetYesNoString(Data.IsCheckinEnabled);
      }
    }

    [JsonIgnore]
    public string MultipleAccounts
    {
      get {
        return GetYesNoString(Data.IsMultipleAccountsEnabled);
      }
    }

    [JsonIgnore]
    public string LinkShortening
    {
      get {
        // Always reports Yes, whatever the subscription holds.
        return GetYesNoString(true);
      }
    }

    [JsonIgnore]
    public string AutoRenewal
    {
      get {
        return GetYesNoString(Data.IsAutoRenewalEnabled);
      }
    }

    [JsonIgnore]
    public bool IsForever => Data.ExpiresOn == null;

    [JsonIgnore]
    public string ExpirationDate
    {
      get {
        // Converts the stored value and shifts it to local time. It is then formatted as day,
        // abbreviated month and four-digit year, with month names taken from the current culture.
        if( !IsForever )
          return Veltatec.Common.Helpers.DatesHelper.Convert(Data.ExpiresOn.Value).ToLocalTime().ToString("dd-MMM-yyyy");

        return ResourceHelper.Lookup.GetString(_NEVER);
      }
    }

    #region Functions
    /// <summary>
    /// Public, so any yes/no flag can reuse the same Yes and No resource keys.
    /// </summary>
    public String GetYesNoString(bool value)
    {
      return ResourceHelper.Lookup.GetString(value ? _YES : _NO);
    }
    #endregion
  }
}
