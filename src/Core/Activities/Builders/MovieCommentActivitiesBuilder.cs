/*
 * Returns one page of a user's direct-comment activities on a given movie. It rejects an empty
 * userid and throws if the user provider finds no such user. It then filters the user's activities
 * by type and movie and applies Skip/Take before handing the list to GetLocalActivityDatas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using NLog;
using Evrifen.Service.Utilities;

namespace Common.Core.Activities.Builders
{
    public class MovieCommentActivitiesBuilder : ActivitiesBuilder, IMovieCommentActivitiesBuilder
    {
        public MovieCommentActivitiesBuilder(ILogger logger) : base(logger)
        {
        }

        public List<ActivityResponse> GetActivities(string userid, string movieId, int start, int offset)
        {
            if (userid.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(userid));

            var user = UserProvider.GetUserByIdentifier(userid);
            if (user == null)
                throw new ArgumentNullException($"user with id {userid} does londer exist");

            // Only activity types from this list pass the first filter. The second filter keeps
            // only IActivityMovie records whose MovieId matches exactly.
            var types = ActivitiesTypesProvider.GetMovieDirectCommentTypes();

            // Paging runs after filtering and in the stored order. For example, start=10 and
            // offset=5 gives matches 11 to 15, because offset is used as the page size.
            return GetLocalActivityDatas(user.Activities.Where(a => types.Contains(a.Type)).Where(a => a is IActivityMovie && (a as IActivityMovie).MovieId == movieId)
                .Skip(start)
                .Take(offset).ToList());
        }
    }
}
