/*
 * Orders a film's external notes for display. Notes from known review sites come first, in the
 * fixed order of ExternalNoteProviderClassified, and every other note follows in its original
 * order. Known notes go into placeholder slots by site index, and unused slots are dropped before
 * the rest are added.
 */
using System.Collections.Generic;
using System.Linq;
using Evrifen.Service.Utilities;

namespace Common.SharedObject.ExternalNotes
{
    public static class ExternalNoteClassifier
    {
        public static List<ExternalNote> GetExternalNotesClassified(List<ExternalNote> notes)
        {
            if (notes == null) return new List<ExternalNote>();

            // One empty note per known site, so that each matched note can be written straight
            // into its index.
            var result = GetEmptyNotes(ExternalNoteProviderClassified.Instance.Count).ToList();

            foreach (var note in notes)
            {
                foreach (var siteClassified in ExternalNoteProviderClassified.Instance)
                {
                    if (note.Site != siteClassified.Key) continue;

                    // Only the first note of a known site takes its slot. Later notes of the same
                    // site are also removed by the filter below.
                    if (result.All(a => a.Site != note.Site))
                        result[siteClassified.Value] = note;
                }
            }

            result = result.Where(a => !a.Site.IsNullOrEmpty()).ToList();

            // Example: notes [Rotten Tomatoes, Foo, IMDb] give [IMDb, Rotten Tomatoes, Foo].
            var otherNotes = notes.Where(a => result.All(b => a.Site != b.Site)).ToList();

            otherNotes.ForEach(result.Add);

            return result;
        }

        private static IEnumerable<ExternalNote> GetEmptyNotes(int count)
        {
            var externalNotes = new List<ExternalNote>();
            for (int i = 0; i < count; i++)
                externalNotes.Add(new ExternalNote());

            return externalNotes;
        }
    }
}
