/*
 * Maps each known review site name to its display slot, from IMDb at 0 to L'Internaute at 4. One
 * lazily created instance is shared by all callers.
 */
using System.Collections.Generic;

namespace Common.SharedObject.ExternalNotes
{
    public class ExternalNoteProviderClassified : Dictionary<string, int>
    {
        private ExternalNoteProviderClassified()
        {
            // The values must stay distinct and run from 0 to Count-1, because the classifier uses
            // them as indexes into Count placeholders.
            Add(ExternalNoteProvider.ImDb, 0);
            Add(ExternalNoteProvider.Allocine, 1);
            Add(ExternalNoteProvider.SensCritique, 2);
            Add(ExternalNoteProvider.RottenTomatoes, 3);
            Add(ExternalNoteProvider.LInternaute, 4);
        }

        private static ExternalNoteProviderClassified _instance;


        public static ExternalNoteProviderClassified Instance
        {
            get { return _instance ?? (_instance = new ExternalNoteProviderClassified()); }
        }
    }
}
