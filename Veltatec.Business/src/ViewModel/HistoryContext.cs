/*
 * Supplies the history view: refreshing calls StoryManager.GetHistory, and Stories reads the
 * cached history on every access, keeping only stories with at least one account, newest first.
 */
namespace Veltatec.Business.ViewModel
{
    #region REFERENCES

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Veltatec.Common.Model;

    #endregion

    public class HistoryContext : DefaultHistoryContext
    {
        #region PROPERTIES

        public override Func<OperationStatus> RefreshAction { get { return StoryManager.GetHistory; } }

        public override IEnumerable<StoryModel> Stories { get { return SettingsManager.StoryCache.History.Where(s => s.Data.Accounts != null && s.Data.Accounts.Any()).OrderByDescending(s => s.Data.SubmittedOn); } }

        #endregion
    }
}
