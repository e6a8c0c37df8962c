/*
 * Supplies the notebook view: refreshing calls StoryManager.GetNotebook, and Stories returns all
 * cached notebook stories, newest first, read again on every access.
 */
namespace Veltatec.Business.ViewModel
{
    #region REFERENCES

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Veltatec.Common.Model;

    #endregion

    public class NotebookContext : DefaultHistoryContext
    {
        #region PROPERTIES

        public override Func<OperationStatus> RefreshAction { get { return StoryManager.GetNotebook; } }

        public override IEnumerable<StoryModel> Stories { get { return SettingsManager.StoryCache.Notebook.OrderByDescending(s => s.Data.SubmittedOn); } }

        #endregion
    }
}
