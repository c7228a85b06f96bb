/*
 * Builds deterministic string keys from query arguments by joining a fixed prefix, list items with
 * underscores, date-only strings and a range segment. Equal arguments always produce equal keys,
 * and the class holds no state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.SharedObject;

namespace Common.Datas.CollectionFactories.Cinemas
{
    public static class KeyFormer
    {
        public static string GetKeyByUrls(List<string> urls)
        {
            // Aggregate without a seed throws on an empty list. For example, ["a","b"] gives
            // "cinemas_by_urls_a_b".
            return "cinemas_by_urls_" + urls.Aggregate((a, b) => a + "_" + b);
        }

        public static string GetKeyByFilterArgs(List<string> categories, List<string> tags, DateTime startDate,
            DateTime endDate, List<string> participants, NoteArgumentEnity noteEntity, int start = 0, int offset = -1)
        {
            // Empty lists add nothing to the key; ["drama","war"] gives "categories_drama_war".
            var categoriesString = categories.Any() ? "categories_" + categories.Aggregate((a, b) => a + "_" + b) : string.Empty;
            var tagsString = tags.Any() ? "tags_" + tags.Aggregate((a, b) => a + "_" + b) : string.Empty;
            // Dates equal to DateTime.MinValue are left out, and other dates keep only their date
            // part, formatted with the invariant culture.
            var startDateString = startDate != DateTime.MinValue ? startDate.Date.ToString(CultureInfo.InvariantCulture) : string.Empty;
            var endDateString = endDate != DateTime.MinValue ? endDate.Date.ToString(CultureInfo.InvariantCulture) : string.Empty;
            var participantsString = participants.Any() ? "participants_" + participants.Aggregate((a, b) => a + "_" + b) : string.Empty;
            var noteEntityString = noteEntity?.ToString() ?? string.Empty;
            // The range segment is always present; start 0 and offset -1 give "range_0_-1".
            var rangeString = $"range_{start}_{offset}";
            return $"cinemas_by_filter_args_{categoriesString}{tagsString}{startDateString}{endDateString}{participantsString}{noteEntityString}{rangeString}";
        }

        public static string GetKeyByArgs(DateTime minDate, DateTime maxDate, int start, int offset)
        {
            var minDateString = minDate != DateTime.MinValue ? minDate.Date.ToString(CultureInfo.InvariantCulture) : string.Empty;
            var maxDateString = maxDate != DateTime.MinValue ? maxDate.Date.ToString(CultureInfo.InvariantCulture) : string.Empty;
            var rangeString = $"range_{start}_{offset}";
            // Shares the "cinemas_by_filter_args_" prefix with GetKeyByFilterArgs but includes
            // only the two dates and the range.
            return $"cinemas_by_filter_args_{minDateString}{maxDateString}{rangeString}";
        }
    }
}
