/*
 * Splits search hits into three levels and stamps each hit with a pertinence of 3, 1 or 0. Every
 * item with an image is either high or middle, and every item without one is low, so each item
 * falls into exactly one level.
 */
using Common.SharedObject.Persons;
using Evrifen.Service.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace Common.Core.Searches.Classifiers
{
    public class LevelItemSearchableClassifier : ILevelItemSearchableClassifier
    {
        public List<ILevelItemSearchable> GetHighLevels(List<ILevelItemSearchable> items, string query)
        {
            // Matches whole words only. Query "wars" ranks "Star Wars" high, but query "star wars"
            // matches no single word, so that movie goes to middle.
            return items
                .Where(a => a.GetName().Split(' ').Any(b => b.ToLower() == query) && !a.GetImage().IsNullOrEmpty())
                .Select(a => { a.SetsearchPertinence(3); return a; })
                .ToList();
        }

        public List<ILevelItemSearchable> GetMiddleLevels(List<ILevelItemSearchable> items, string query)
        {
            return items
                .Where(a => a.GetName().Split(' ').All(b => b.ToLower() != query) && !a.GetImage().IsNullOrEmpty())
                .Select(a => { a.SetsearchPertinence(1); return a; })
                .ToList();
        }

        public List<ILevelItemSearchable> GetLowLevels(List<ILevelItemSearchable> items, string query)
        {
            // The name is ignored here, so a name match without an image still lands at level 0.
            return items
                .Where(a => a.GetImage().IsNullOrEmpty())
                .Select(a => { a.SetsearchPertinence(0); return a; })
                .ToList();
        }
    }
}
