using System;
using System.Collections.Generic;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace Veltatec.Common
{
    public delegate void LoadStateEventHandler(object sender, LoadStateEventArgs e);

    public delegate void SaveStateEventHandler(object sender, SaveStateEventArgs e);

    /// <summary>
    /// Carries the navigation parameter and the state the page saved when it was last left; the
    /// state is null on a first visit.
    /// </summary>
    public class LoadStateEventArgs : EventArgs
    {
        public LoadStateEventArgs(object navigationParameter, Dictionary<string, object> pageState)
        {
            NavigationParameter = navigationParameter;
            PageState = pageState;
        }

        public object NavigationParameter { get; private set; }

        public Dictionary<string, object> PageState { get; private set; }
    }

    /// <summary>
    /// Carries an empty dictionary for the page to fill with its state.
    /// </summary>
    public class SaveStateEventArgs : EventArgs
    {
        public SaveStateEventArgs(Dictionary<string, object> pageState)
        {
            PageState = pageState;
        }

        public Dictionary<string, object> PageState { get; private set; }
    }

    /// <summary>
    /// Keeps each page's state by its depth in the frame's back stack for the app's lifetime, so a
    /// page that is returned to gets back what it saved, and goes back through the frame.
    /// </summary>
    public class NavigationHelper
    {
        private static readonly Dictionary<string, Dictionary<string, object>> _pageStates = new Dictionary<string, Dictionary<string, object>>();

        private readonly Page _page;
        private string _pageKey;

        public NavigationHelper(Page page)
        {
            _page = page;
        }

        public event LoadStateEventHandler LoadState;

        public event SaveStateEventHandler SaveState;

        public bool CanGoBack()
        {
            return _page.Frame != null && _page.Frame.CanGoBack;
        }

        public void GoBack()
        {
            if (CanGoBack())
                _page.Frame.GoBack();
        }

        /// <summary>
        /// A new visit drops the states kept for deeper pages; going back or forward loads the
        /// state saved for this depth.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            var depth = _page.Frame.BackStackDepth;
            _pageKey = "Page-" + depth;
            Dictionary<string, object> pageState = null;
            if (e.NavigationMode == NavigationMode.New)
            {
                for (var key = "Page-" + depth; _pageStates.Remove(key); key = "Page-" + (++depth))
                {
                }
            }
            else
            {
                _pageStates.TryGetValue(_pageKey, out pageState);
            }
            if (LoadState != null)
                LoadState(this, new LoadStateEventArgs(e.Parameter, pageState));
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
            var pageState = new Dictionary<string, object>();
            if (SaveState != null)
                SaveState(this, new SaveStateEventArgs(pageState));
            _pageStates[_pageKey] = pageState;
        }
    }
}
