/*
 * Collects the distinct MovieId values of the activities that implement IActivityMovie, ignores
 * all other activities, and throws ArgumentNullException on a null sequence.
 */
namespace Common.Core.Activities.Extractors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Common.Datas.CollectionFactories.Activities;

    public class ActivitiesMovieIdsExtractor : IActivitiesEntityIdsExtractor
    {
        #region Public Methods and Operators

        public IEnumerable<string> GetUserIds(IEnumerable<ActivityData> data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            // The list is materialized before it is returned, and an id shared by several
            // activities appears only once.
            return
                data.Where(a => a is IActivityMovie)
                    .Cast<IActivityMovie>()
                    .Select(item => item.MovieId)
                    .Distinct()
                    .ToList();
        }

        #endregion
    }
}
