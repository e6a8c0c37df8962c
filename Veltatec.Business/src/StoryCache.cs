/*
 * Keeps the history and notebook story lists. Each Add merges stories into these lists and then
 * saves the settings.
 */
using System.Collections.Generic;
using System.Linq;
using Veltatec.Common.Model;
using Veltatec.Business.ViewModel;

namespace Veltatec.Business
{
    public class StoryCache
    {
        public List<StoryModel> History { get; set; }

        public List<StoryModel> Notebook { get; set; }

        public void Add(Story story)
        {
            History.AddOrUpdate(story);
            // A single story goes into the notebook only when it is flagged IsInNotebook.
            if (story.IsInNotebook)
                Notebook.AddOrUpdate(story);
            SettingsManager.Save(false);
        }

        public void Add(List<Story> stories, bool isInNotebook)
        {
            History.AddOrUpdate(stories);
            // Flagged stories reach the notebook only when isInNotebook is true; otherwise none
            // do, whatever their flags.
            if (isInNotebook)
                Notebook.AddOrUpdate(stories.Where(s => s.IsInNotebook).ToList());
            SettingsManager.Save(false);
        }

        public static StoryCache Default
        {
            get
            {
                // Builds new empty lists on each read, so Add works without null checks on them.
                return new StoryCache
                {
                    History = new List<StoryModel>(),
                    Notebook = new List<StoryModel>(),
                };
            }
        }
    }
}
