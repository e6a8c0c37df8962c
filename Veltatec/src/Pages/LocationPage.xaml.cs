/*
 * Shows the checkin context's detected location on a map and lets the user pick one nearby place
 * to publish the checkin with. The page shares `CheckinContext.Current` with the rest of the
 * checkin flow. Navigating to the page draws the position pin. Tapping list rows toggles a single
 * selected place and enables the select button. Confirming writes that place into the context,
 * publishes in a background task, shows the result, and on success clears the context and goes
 * back.
 */
using Veltatec.Business.ViewModel;
using System;
using Windows.Devices.Geolocation;
using Windows.Storage.Streams;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Maps;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.Foundation;
using Veltatec.Common;
using Veltatec.Common.Model.Enums;
using Veltatec.Business;
using Windows.System;

namespace Veltatec.Pages
{
    /// <summary>
    /// Página que muestra la ubicación detectada y permite elegir entre los lugares cercanos para publicar el checkin.
    /// </summary>
    public sealed partial class LocationPage : VeltatecPage
    {
        private const string _MAP_PIN_URL = "ms-appx:///Images/MapPin.png";

        private static readonly Geolocator _locator = new Geolocator();
        private Geoposition _location;
        private CheckinContext _context;
        private PlaceModel _selectedPlace;

        public LocationPage()
        {
            this.InitializeComponent();

            InitializeModel(_context = CheckinContext.Current, true);
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            GoToCurrentPosition();
        }

        /// <summary>
        /// Centra el mapa en la ubicación detectada
        /// </summary>
        private void GoToCurrentPosition()
        {
            _mapControl.ZoomLevel = 15;
            // Requires the context to already hold a location with a coordinate before the page is
            // navigated to.
            _mapControl.Center = _context.Location.Coordinate.Point;
            // Clearing first keeps repeated navigations from stacking duplicate pins.
            _mapControl.MapElements.Clear();

            // An anchor of (0.5, 1) puts the bottom-centre of the pin image on the coordinate, so
            // the tip of the pin marks the spot rather than its middle.
            MapIcon location = new MapIcon()
            {
                Location = _context.Location.Coordinate.Point,
                NormalizedAnchorPoint = new Point(0.5, 1),
                Title = ResourceHelper.Messages.GetString("Location_YourLocation"),
                Image = RandomAccessStreamReference.CreateFromUri(new Uri(_MAP_PIN_URL))
            };

            _mapControl.MapElements.Add(location);
        }

        /// <summary>
        /// Confirma la localización mostrada
        /// </summary>
        private async void OnSelectLocation(object sender, RoutedEventArgs e)
        {
            // Depends on a place being selected, which is the only state in which
            // `OnSelectionChanged` leaves the select button enabled.
            _context.UpdateLocation(_selectedPlace.Data);
            // Status is pre-set with the publish-error code, so that result is shown if the task
            // never assigns a status from `Publish`.
            OperationStatus status = new OperationStatus(true, Common.Model.Enums.MessageCodes.Story_PublishError, true);

            await this.RunTask(() => status = _context.Publish(), PUBLISH);
            await status.ShowMessageAsync(true);

            // On failure the context and the selection are kept, so the user can try again without
            // choosing the place again.
            if (!status.HasErrors)
            {
                _context.Clear();
                this.NavigationHelper.GoBack();
            }
        }

        /// <summary>
        /// Recarga los lugares cercanos
        /// </summary>
        private async void OnRefresh(object sender, RoutedEventArgs e)
        {
            await this.RunTask(() => _context.RefreshPlaces(""), LOAD_PLACES);
        }

        /// <summary>
        /// Cuando el usuario elige un sitio de la lista, lo marca como seleccionado / deseleccionado
        /// </summary>
        private void OnSelectionChanged(object sender, TappedRoutedEventArgs e)
        {
            var grid = sender as Grid;

            if (grid != null)
            {
                var data = grid.DataContext as PlaceModel;

                if (data != null)
                {
                    // Keeps at most one place selected: tapping the selected row clears it, and
                    // tapping another row first deselects the previous one.
                    if (data.IsSelected)
                    {
                        data.IsSelected = false;
                        _selectedPlace = null;
                        _selectButton.IsEnabled = false;
                    }
                    else
                    {
                        if (_selectedPlace != null)
                            _selectedPlace.IsSelected = false;

                        data.IsSelected = true;
                        _selectedPlace = data;
                        _selectButton.IsEnabled = true;
                    }
                }
            }
        }
    }
}
