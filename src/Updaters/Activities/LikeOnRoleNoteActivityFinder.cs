/*
 * Matches a like-on-role-note activity on three keys: the movie id, the role note's Guid held in
 * RoleNote, and the liker id. All three must be equal, so the same note Guid under another movie
 * id does not match. Find returns the first match, or null for a null list.
 */
using Common.Datas.CollectionFactories.Activities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Updaters.Activities
{
    public class LikeOnRoleNoteActivityFinder : ILikeOnRoleNoteActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, string movieId, Guid roleNoteId, string likerId)
        {
            if (activities == null)
            {
                return null;
            }

            return activities.FirstOrDefault(a => ActivityPredicate(a, movieId, roleNoteId, likerId));
        }

        public bool ActivityPredicate(ActivityData activity, string movieId, Guid roleNoteId, string likerId)
        {
            var likeActivity = activity as LikeOnRoleNoteData;

            return likeActivity != null && likeActivity.MovieId == movieId && likeActivity.RoleNote == roleNoteId && likeActivity.LikerId == likerId;
        }
    }
}
