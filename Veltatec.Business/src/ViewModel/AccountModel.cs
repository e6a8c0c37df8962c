/*
 * Wraps an Account for display, copying its name and privacy level into editable properties and
 * deriving a photo URI, localized privacy choices, non-empty fields and a list of tags. Type and
 * Tags are built together on first use by CalculateFields, which finds the account's type in the
 * settings and then the matching subtype. PrivacyLevels and HasPrivacy read Type, so they trigger
 * that same lookup.
 */
using Veltatec.Business.ViewModel.Entities;
using Veltatec.Common.Helpers;
using Veltatec.Common.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.ApplicationModel.Resources;

namespace Veltatec.Business.ViewModel
{
  public class AccountModel : BaseModel<Account>
  {
    #region Constructors
    /// <summary>
    /// Name and SelectedPrivacyLevel are copied once here, and nothing in this class writes them
    /// back to Data.
    /// </summary>
    public AccountModel( Account data ):
      base( data )
    {
      Name= data.Name;
      SelectedPrivacyLevel= data.SelectedPrivacyLevel;
    }
    #endregion

    #region Properties
    [JsonIgnore]
    public string Name { get; set; }

    [JsonIgnore]
    public string SelectedPrivacyLevel { get; set; }

    [JsonIgnore]
    public bool IsSelectedForShare { get; set; }

    [JsonIgnore]
    public bool IsSelectedForCheckin { get; set; }

    [JsonIgnore]
    public bool IsSelectedForUpload { get; set; }

    [JsonIgnore]
    public Uri DefaultPhoto
    {
      get {
        return new Uri(String.Format("ms-appx:///Images/accounts/{0}.png", Data.Type));
      }
    }

    [JsonIgnore]
    public Uri Photo => DefaultPhoto;

    [JsonIgnore]
    public bool HasPrivacy => PrivacyLevels.Any();

    [JsonIgnore]
    public bool HasSubType => !String.IsNullOrEmpty(Data.SubType);

    [JsonIgnore]
    public List<KeyValue> PrivacyLevels
    {
      get {
        // Keeps the levels that have no subtype, plus those for this account's subtype. Each
        // level's name becomes Key and its localized text becomes Value, and every read builds a
        // new list.
        return Type.Data.PrivacyLevels.Where(p => String.IsNullOrEmpty(p.SubType) || p.SubType == Data.SubType).Select(p => new KeyValue(){ Key= p.Name, Value= ResourceHelper.Lookup.GetString(p.Name) }).ToList();
      }
    }

    [JsonIgnore]
    public List<FieldModel> Fields
    {
      get {
        // Drops fields with null or empty values and sorts the rest by Order. Every read creates
        // new FieldModel wrappers.
        return Data.Fields.Where(f => !String.IsNullOrEmpty(f.Value)).OrderBy(f => f.Order).Select(f => new FieldModel(f)).ToList();
      }
    }

    private AccountTypeModel _type;
    [JsonIgnore]
    public AccountTypeModel Type
    {
      get {
        // A null cache fills both _type and _tags at once, so Type and Tags share a single lookup.
        if( _type == null )
          CalculateFields();

        return _type;
      }
    }

    private List<ValueModel> _tags;
    [JsonIgnore]
    public List<ValueModel> Tags
    {
      get {
        if( _tags == null )
          CalculateFields();

        return _tags;
      }
    }

    private void AddToTags(bool condition, string keyToLookup)
    {
      if( condition )
        _tags.Add(new ValueModel(ResourceHelper.Lookup.GetString(keyToLookup)));
    }

    /// <summary>
    /// First throws when no account type in the settings has a key equal to Data.Type. Tags are
    /// added in a fixed order: the type name, then the subtype name, then one tag for each feature
    /// flag set on the subtype.
    /// </summary>
    private void CalculateFields()
    {
      _type= SettingsManager.Basic.AllAccountTypes.First(at => at.Data.Key == Data.Type);
      var subType= _type.Data.SubTypes.FirstOrDefault(st => st.Name == Data.SubType) ?? new SubType();

      _tags= new List<ValueModel>();
      _tags.Add(new ValueModel(ResourceHelper.Lookup.GetString(_type.Data.Key)));

      // A subtype that its type doesn't list adds no subtype or feature tags.
      if( !String.IsNullOrEmpty(subType.Name) )
        _tags.Add(new ValueModel(ResourceHelper.Lookup.GetString(subType.Name)));

      AddToTags(subType.Text, Constants.Features.TEXT);
      AddToTags(subType.Images, Constants.Features.IMAGES);
      AddToTags(subType.Checkin, Constants.Features.CHECKIN);
      AddToTags(subType.ImageUpload, Constants.Features.UPLOAD_IMAGE);
      AddToTags(subType.FileUpload, Constants.Features.UPLOAD_FILE);
      AddToTags(subType.Browse, Constants.Features.BROWSE);
    }
    #endregion

    #region Operators
    /// <summary>
    /// A null Account converts to a null model instead of reaching the constructor.
    /// </summary>
    public static implicit operator AccountModel( Account account )
    {
      if( account != null )
        return new AccountModel(account);

      return null;
    }
    #endregion

    #region Public
    public void Refresh(string propertyName)
    {
      FirePropertyChanged(propertyName);
    }
    #endregion
  }
}
