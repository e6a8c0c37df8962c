/*
 * Holds the state of a check-in being composed: the device position, nearby places from the
 * server, the chosen place and the accounts selected to post it. LoadPlaces gets a position
 * through GetCurrentLocation, searches once and caches the result in AllPlaces, then rebuilds a
 * filtered, distance-sorted Places list on each call. UpdateLocation stores the place picked from
 * that list. Publish checks it and Validate before sending accounts, place, coordinates, text and
 * image bytes to StoryManager.Checkin. One shared instance is reached through Current until Reset
 * drops it.
 */
namespace Veltatec.Business.ViewModel
{
    #region REFERENCES

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Microsoft.Practices.ObjectBuilder2;
    using Veltatec.Common.Model;
    using Veltatec.Common.Model.Messages;
    using Veltatec.Common.Model.Enums;
    using System.IO;
    using Windows.Devices.Geolocation;
    #endregion

    public class CheckinContext : DefaultShareContext
    {
        private Geolocator _locator;
        #region VARIABLES

        private static CheckinContext _current;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Lazily creates the shared instance, and after Reset the next access builds a fresh one.
        /// </summary>
        public static CheckinContext Current { get { return _current ?? (_current = new CheckinContext()); } }

        public ObservableCollection<PlaceModel> Places { get; set; }
        public IEnumerable<PlaceModel> AllPlaces { get; set; }
        public Place CurrentPlace { get; private set; }

        public bool IsLocationUsed { get { return CurrentPlace != null; } }
        #endregion
        /// <summary>
        /// Accounts count as selected when flagged for check-in, and Publish and Validate both pick
        /// their target accounts with this filter.
        /// </summary>
        public override Func<AccountModel, bool> SelectFilter
        {
            get { return (AccountModel account) => { return account.IsSelectedForCheckin; }; }
        }

        public override Func<AccountModel, bool> AccountFilter
        {
            get { return (account) => { return account.Data.CanCheckin; }; }
        }

        public override Action<AccountModel> SelectAction
        {
            get { return (account) => { account.IsSelectedForCheckin = true; }; }
        }

        public Windows.Devices.Geolocation.Geoposition Location { get; set; }

        public void GetCurrentLocation()
        {
            if (_locator == null)
            {
                _locator = new Windows.Devices.Geolocation.Geolocator();
            }

            // Blocks the calling thread until the asynchronous position request completes, and the
            // result replaces any earlier Location.
            Location = _locator.GetGeopositionAsync().AsTask().Result;
        }

        public void LoadPlaces(string text = "", bool forceRefresh = false)
        {
            if(this.Location == null)
                GetCurrentLocation();

            if (this.Location != null)
            {
                // The server is searched only on the first load or when forceRefresh is set;
                // otherwise the cached AllPlaces is filtered again.
                if (this.AllPlaces == null || forceRefresh == true)
                {
                    Common.Model.Messages.SearchPlacesRequest request = new Common.Model.Messages.SearchPlacesRequest(SettingsManager.GetDeviceLog)
                    {
                        Accounts = this.Accounts.Where(a => a.IsSelectedForCheckin).Select(a => a.Data.Id).ToList(),
                        Latitude = Location.Coordinate.Point.Position.Latitude,
                        Longitude = Location.Coordinate.Point.Position.Longitude,
                        AltitudeAccuracy = Location.Coordinate.AltitudeAccuracy
                    };

                    SearchPlacesResponse response = APIHelper.Post<SearchPlacesRequest, SearchPlacesResponse>("https://api.placeshare.example/places/search", request, true);

                    if (response != null && response.Places != null)
                    {
                        // The projection is deferred, so each later enumeration of AllPlaces wraps
                        // the response places in new PlaceModel objects.
                        AllPlaces = response.Places.Select(p => new PlaceModel(p));
                    }
                    else {
                        AllPlaces = new List<PlaceModel>();
                    }
                }
            }

            // Places is replaced by a new collection on every call rather than cleared, which is
            // why the whole property is announced at the end.
            Places = new ObservableCollection<PlaceModel>();
            IEnumerable<PlaceModel> matchingPlaces;

            if (!string.IsNullOrEmpty(text))
            {
                // Case-insensitive substring match on the place name, so text "park" keeps a place
                // named "Central Park".
                matchingPlaces = AllPlaces.Where(p => p.Data.Name.ToLower().Contains(text.ToLower()));
            }
            else
            {
                matchingPlaces = AllPlaces;
            }

            // sort places by distance
            foreach (PlaceModel place in matchingPlaces.OrderBy(p => p.Data.Distance))
            {
                Places.Add(place);
            }

            // notify update
            FirePropertyChanged("Places");
        }

        public void RefreshPlaces(string text = "")
        {
            // Takes a new position before forcing a new search, so results follow where the device
            // is now.
            GetCurrentLocation();
            LoadPlaces(text, true);
        }

        #region METHODS

        public void UpdateLocation(Place info)
        {
            CurrentPlace = info;
            FirePropertyChanged("IsLocationUsed");
            FirePropertyChanged("CurrentPlace");
        }

        public OperationStatus Publish()
        {
            // The place check runs before Validate, so a missing place is reported even when
            // accounts or text are also invalid.
            if (CurrentPlace == null)
                return new OperationStatus(true, Common.Model.Enums.MessageCodes.Publish_SelectPlace, true);

            OperationStatus status = this.Validate();
            // Validate returns null when everything passes, so any status here is a failure handed
            // back unchanged.
            if (status != null)
            {
                return status;
            }
            
            List<string> accounts = Accounts.Where(SelectFilter).Select(a => a.Data.Id).ToList();

            List<Common.Model.FileInfo> files = null;
            // Each image is read fully into memory and sent as a byte array with its name, file
            // type and content type; files stays null when no images are attached.
            if (ImagesHelper.IsImagesAdded)
            {
                files = new List<Common.Model.FileInfo>();

                foreach (var image in ImagesHelper.ImageFiles)
                {
                    MemoryStream buffer = new MemoryStream();
                    using (var source = image.Data.OpenStreamForReadAsync().Result)
                        source.CopyTo(buffer);

                    files.Add(new Common.Model.FileInfo
                    {
                        Name = image.Data.Name,
                        FileType = image.Data.FileType,
                        ContentType = image.Data.ContentType,
                        Binary = buffer.ToArray()
                    });
                }
            }

            // The coordinates sent come from the device position in Location, not from the chosen
            // place.
            return StoryManager.Checkin(accounts, CurrentPlace, Location.Coordinate.Point.Position.Latitude, Location.Coordinate.Point.Position.Longitude, Text, files);
        }
        public OperationStatus Validate()
        {
            OperationStatus status = null;
            List<AccountModel> accounts = Accounts.Where(SelectFilter).ToList();
            var accountIds = accounts.Select(a => a.Data.Id).ToList();

            if (accountIds.Any())
            {
                if (!IsTextLengthAccepted)
                {
                    // Lists each selected account whose MaxTextLength is below the stored text
                    // length; for example, a length of 300 against a limit of 280 gives a line
                    // like "● Name (Type - 280)".
                    var brokenAccounts = accounts.Where(a => a.Data.MaxTextLength < _textLength).Select(a => string.Format("● {0} ({1} - {2})", a.Name, a.Type.Name, a.Data.MaxTextLength));
                    // The localized Publish_LongText message is used as a format string, and the
                    // account lines joined by newlines fill its first placeholder.
                    var messageWithAccounts = string.Format(ResourceHelper.Messages.GetString(((int)MessageCodes.Publish_LongText).ToString()), string.Join("\n", brokenAccounts));

                    status = new OperationStatus(true, messageWithAccounts, false);
                }
            }
            else
            {
                status = new OperationStatus(true, Common.Model.Enums.MessageCodes.Publish_SelectAccounts, true);
            }

            return status;
        }

        public override void Clear()
        {
            if (!SettingsManager.General.KeepFieldValues)
            {
                Accounts.ForEach(a =>
                    {
                        a.IsSelectedForCheckin = false;
                        // Each account is refreshed on its own so that its bindings show the
                        // cleared selection.
                        a.Refresh("IsSelectedForCheckin");
                    });
                Text = "";
                CurrentPlace = null;
                ImagesHelper.Reset();

                FirePropertyChanged("Text", "CurrentPlace");

            }
        }


        public static void Reset()
        {
            // Detaches the shared instance from ImagesHelper before dropping it, so the old
            // instance stops receiving image change events.
            if (_current != null)
                ImagesHelper.ImagesChanged -= _current.OnImagesChanged;
            CheckinContext._current = null;
        }

        #endregion
    }
}
