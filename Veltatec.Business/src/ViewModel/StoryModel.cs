/*
 * Presents a submitted story with its date, a device tag, its schedule and the send result for
 * each account. Tags and Results stay cached until RefreshStatus runs. RefreshStatus fetches the
 * story by ID, clears both caches and calls Refresh, which notifies bindings of the data, its
 * text, the tags and the results.
 */
using Veltatec.Common.Helpers;
using Veltatec.Common.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Veltatec.Business.ViewModel
{
  public class StoryModel : BaseModel<Story>
  {
    #region Constructors
    public StoryModel( Story story ):
      base( story )
    {
    }
    #endregion

    #region Properties
    /// <summary>
    /// This property is not marked JsonIgnore, so unlike the display properties Json.NET writes it
    /// out.
    /// </summary>
    public bool IsNew { get; set; }

    [JsonIgnore]
    public string Date => DatesHelper.GetForDisplay(Data.SubmittedOn, SettingsManager.General.Use24HDisplay);

    [JsonIgnore]
    public bool IsDifferentDevice => SettingsManager.Basic.DeviceId != Data.DeviceId;

    [JsonIgnore]
    private List<ValueModel> _tags;
    [JsonIgnore]
    public List<ValueModel> Tags
    {
      get {
        if( _tags == null )
        {
          // The device name comes first, and only when the story came from a different device. The
          // date is always added after it.
          _tags= new List<ValueModel>();

          if( IsDifferentDevice )
            _tags.Add(new ValueModel(Data.DeviceName));

          _tags.Add(new ValueModel(Date));
        }

        return _tags;
      }
    }


    [JsonIgnore]
    public bool HasAccounts => Data.Accounts != null && Data.Accounts.Any();

    [JsonIgnore]
    private IEnumerable<SendResultModel> _results;
    [JsonIgnore]
    public IEnumerable<SendResultModel> Results
    {
      get {
        if( _results == null )
          _results= Data.Accounts.Select(s => new SendResultModel(s)).Where(s => s.Account != null);

        return _results;
      }
    }

    [JsonIgnore]
    public bool HasText => ! String.IsNullOrEmpty(Data.Text);

    [JsonIgnore]
    public bool IsScheduled => Data.Schedule != null;

    [JsonIgnore]
    public string Schedule
    {
      get {
        // Always formatted without the 24-hour setting that Date uses.
        return Data.Schedule == null ? "" : DatesHelper.GetForDisplay(Data.Schedule.Value, false);
      }
    }
    #endregion

    #region Public

    public OperationStatus RefreshStatus()
    {
      return RefreshStatus(Data.Id);
    }

    public OperationStatus RefreshStatus( string id )
    {
      var result= StoryManager.GetStory(id);

      _tags= null;
      _results= null;

      Refresh();

      return result;
    }

    public override void Refresh()
    {
      base.Refresh();

      FirePropertyChanged(nameof(Data), "Data.Text", nameof(Tags), nameof(Results));
    }
    #endregion

    #region Operators
    public static implicit operator StoryModel( Story story )
    {
      if( story != null )
        return new StoryModel(story);

      return null;
    }
    #endregion
  }
}
