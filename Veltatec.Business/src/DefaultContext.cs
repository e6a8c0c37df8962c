/*
 * Base bindable context with a running-task flag, a progress message and a derived flag that is
 * true only while no task runs. Property-change events are raised through Execution.RunInUIThread,
 * and every property is kept out of JSON.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace Veltatec.Business
{
    public class DefaultContext : INotifyPropertyChanged
    {
        private bool _isRunningTask;
        private string _progressMessage;

        [JsonIgnore]
        public bool IsRunningTask
        {
            get { return _isRunningTask; }
            set
            {
                _isRunningTask = value;
                // CanReceiveOrders is computed from this flag, so its change is announced together
                // with IsRunningTask.
                FirePropertyChanged("IsRunningTask", "CanReceiveOrders");
            }
        }

        [JsonIgnore]
        public string ProgressMessage
        {
            get { return _progressMessage; }
            set
            {
                _progressMessage = value;
                FirePropertyChanged("ProgressMessage");
            }
        }

        [JsonIgnore]
        public bool CanReceiveOrders
        {
            get { return !_isRunningTask; }
        }

        /// <summary>
        /// A plain auto-property, so setting it raises no change notification.
        /// </summary>
        [JsonIgnore]
        public bool HaveNotifications { get; set; }

        protected void FirePropertyChanged(params string[] names)
        {
            try
            {
                // Copied to a local so that a handler removed after the null check cannot leave a
                // null delegate to invoke.
                var propertyChanged = PropertyChanged;
                if (propertyChanged != null)
                {
                    Execution.RunInUIThread(() =>
                    {
                        foreach (var name in names)
                        {
                            // Each name is raised inside its own try, so one failing handler does
                            // not stop the remaining names.
                            try
                            {
                                propertyChanged(this, new PropertyChangedEventArgs(name));
                            }
                            catch(Exception e)
                            {
                                LogHelper.Error(e);
                            }
                        }
                    });
                }
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }
        }

        /// <summary>
        /// Does nothing here; subclasses can override it.
        /// </summary>
        public virtual void Refresh() { }

        #region INotifyPropertyChanged members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
