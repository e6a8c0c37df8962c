/*
 * Base for history view models: subclasses supply the stories and a refresh operation.
 * RefreshAccounts runs that operation, then refreshes, signals HasStories and Stories, and returns
 * the operation's status.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Veltatec.Business.ViewModel
{
    public abstract class DefaultHistoryContext : DefaultContext
    {
        #region PROPERTIES
        public bool HasStories { get { return Stories != null && Stories.Any(); } }

        #endregion

        public abstract Func<OperationStatus> RefreshAction { get; }

        public OperationStatus RefreshAccounts()
        {
            // Runs before Refresh so the change notices raised there reflect the reloaded data.
            var status = RefreshAction();
            Refresh();
            return status;
        }

        public override void Refresh()
        {
            base.Refresh();
            FirePropertyChanged("HasStories", "Stories");
        }

        public abstract IEnumerable<StoryModel> Stories { get; }

    }
}
