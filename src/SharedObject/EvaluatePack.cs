/*
 * Aggregates evaluation elements into a global score and a count of distinct noters, returning
 * zero for both when the list is null or holds no items.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MoreLinq;

namespace Common.SharedObject
{
    [DataContract]
    public class EvaluatePack
    {
        public EvaluatePack()
        {
            EvaluateElements = new List<EvaluateElement>();
        }

        [DataMember]
        public List<EvaluateElement> EvaluateElements { get; set; }

        /// <summary>
        /// Gives the mean over all items, not the mean of per-element means: notes 4 and 2 in one
        /// element and 3 in another give 9 / 3 = 3.
        /// </summary>
        public double GetGlobalNote()
        {
            var globalNote = 0.0;
            if (EvaluateElements == null || !EvaluateElements.Any(a => a.Items.Any()))
                return globalNote;
            EvaluateElements.ForEach(item => item.Items.ForEach(line => globalNote += line.Note));

            return globalNote / EvaluateElements.Sum(a => a.Items.Count);
        }

        /// <summary>
        /// Items with the same Noter count once, so noters a, a and b give 2.
        /// </summary>
        public int GetNotersCount()
        {
            if (EvaluateElements == null || !EvaluateElements.Any())
                return 0;
            return EvaluateElements
                .SelectMany(a => a.Items)
                .DistinctBy(a => a.Noter)
                .Count();
        }

        public bool HasGlobalNote()
        {
            return EvaluateElements != null && EvaluateElements.Any(a => a.Items.Any());
        }
    }
}
