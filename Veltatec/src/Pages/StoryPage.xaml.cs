/*
 * Backs a page that shows one story from the cached history, found by the string id passed as the
 * navigation parameter. If no story matches, a not-found message is shown and the page goes back,
 * or the app exits when there is nothing to go back to. The hardware back button exits the same
 * way. Refresh reloads the story's status behind the loading indicator.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Storage;
using Windows.Phone.UI.Input;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;

using Veltatec.Business;
using Veltatec.Business.Helpers;
using Veltatec.Business.ViewModel;
using Veltatec.Common;
using Veltatec.Common.Model.Enums;

using Telerik.UI.Xaml.Controls.Data;

namespace Veltatec.Pages
{
    public sealed partial class StoryPage : VeltatecPage
    {
        private StoryModel _model;
        #region Construction/Initialization
        public StoryPage()
        {
            this.InitializeComponent();
        }

        protected override async void OnNavigatedTo(NavigationEventArgs e)
        {
            var id = e.Parameter as string;
            // FirstOrDefault yields null when no cached story has this id, and id is null when the
            // parameter isn't a string.
            _model = SettingsManager.StoryCache.History.FirstOrDefault(s => s.Data.Id == id);

            // The model is initialized before the null check, so InitializeModel also receives
            // null for a missing story.
            InitializeModel(_model, true);
            if (_model == null)
            {
                // The message key is the numeric value of Story_NotFound, written as a string.
                await MessageHelper.Show(ResourceHelper.Messages.GetString(((int)MessageCodes.Story_NotFound).ToString()));
                if (NavigationHelper.CanGoBack())
                {
                    NavigationHelper.GoBack();
                }
                else
                {
                    App.Current.Exit();
                }
            }

            base.OnNavigatedTo(e);
        }
        #endregion

        protected override void OnBackPressed(object sender, BackPressedEventArgs e)
        {
            if (!NavigationHelper.CanGoBack())
            {
                App.Current.Exit();
            }
            base.OnBackPressed(sender, e);
        }
        async void OnRefresh(object sender, RoutedEventArgs e)
        {
            OperationStatus status = null;
            await this.RunTask(() =>
            {
                status = _model.RefreshStatus();
            }, LOADING);

            await status.ShowMessageAsync(false);
        }

        async void OnAccountTapped(object sender, TappedRoutedEventArgs e)
        {
            var grid = sender as Grid;
            if (grid != null)
            {
                await MessageHelper.Show(grid.Tag as string);
            }
        }
    }
}
