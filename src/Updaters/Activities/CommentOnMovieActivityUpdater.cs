/*
 * Adds a comment-on-movie activity to the user and removes it again by comment Guid, updating
 * User.Activities, the saved user and the activity store in that order. The finder is the one
 * registered in the Unity container under the Movie comment-activity name.
 */
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using System;
using Unity;

namespace Common.Updaters.Activities
{
    public class CommentOnMovieActivityUpdater : UserActivityUpdater, ICommentOnMovieActivityUpdater
    {
        private readonly ICommentActivityFinder _activityFinder;

        public CommentOnMovieActivityUpdater(UserConversations user)
            : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<ICommentActivityFinder>(CommentActivityType.Movie.ToString());
        }

        public void Add(Guid commentId, string movieId, string commentatorId)
        {
            // There is no check for an existing activity: each call builds a fresh activity from
            // ActivityFactory for the user's id and appends it.
            var activity = new CommentOnMovieData(ActivityFactory.Create(User.Id))
            {
                CommentId = commentId,
                MovieId = movieId,
                CommentatorId = commentatorId
            };

            User.Activities.Add(activity);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void Remove(Guid commentId)
        {
            var activity = _activityFinder.Find(User.Activities, commentId);

            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a, commentId));

            UserUpdater.UpdateUser(User);

            // With no match the user is still saved, and nothing is deleted.
            if (activity == null)
                return;

            ActivityUpdater.Remove(activity.Id);
        }
    }
}
