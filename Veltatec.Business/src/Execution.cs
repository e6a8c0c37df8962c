/*
 * Marshals actions onto the UI dispatcher, preferring the dispatcher of RootFrame when it is set
 * over the main view's window dispatcher.
 */
using System;
using Windows.ApplicationModel.Core;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Popups;
using Windows.UI.Xaml.Controls;


namespace Veltatec.Business
{
    public static class Execution
    {
        /// <summary>
        /// This is async void, so callers cannot await completion. Exceptions thrown by the action
        /// or by the dispatch itself are logged and swallowed.
        /// </summary>
        public static async void RunInUIThread(Action action)
        {
            try
            {
                CoreDispatcher dispatcher = (RootFrame != null && RootFrame.Dispatcher != null) ? RootFrame.Dispatcher : CoreApplication.MainView.CoreWindow.Dispatcher;
                await dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        LogHelper.Error(e);
                    }
                });
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }
        }

        public static Frame RootFrame { get; set; }
    }
}
