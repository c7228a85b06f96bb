/*
 * Records and withdraws a member's reaction to a comment on a movie itself. Add always creates a
 * new activity with the reaction, movie, parent comment, parent commentator and reacting user. It
 * appends the activity, saves the member, then stores the activity. Remove uses the finder
 * registered under the Movie name, strips every match from the member and saves. It then deletes
 * the stored copy only if a match existed.
 */
using System;
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Updaters.Activities
{
    public class ReactionOnCommentMovieUpdater:UserActivityUpdater, IReactionOnCommentMovieUpdater
    {
        private readonly IReactionActivityFinder _activityFinder;

        public ReactionOnCommentMovieUpdater(UserConversations user) : base(user)
        {

            _activityFinder = UnityContainerCommon.GetContainer()
                .Resolve<IReactionActivityFinder>(ReactionActivityType.Movie.ToString());
        }

        /// <summary>
        /// The parentCommentatorUser argument lands in CommentatorParentId and parentCommentId in
        /// CommentParentId.
        /// </summary>
        public void Add(Guid reactionId, string movieId, Guid parentCommentId,  string parentCommentatorUser,
            string reactionUserId)
        {
            var activity = new ReactionOnCommentMovieData(ActivityFactory.Create(User.Id))
            {
                ReactionId = reactionId,
                MovieId = movieId,
                CommentatorParentId = parentCommentatorUser,
                CommentParentId = parentCommentId,
                ReactionUserId = reactionUserId
            };

            User.Activities.Add(activity);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void Remove(Guid reactionId)
        {
            // The lookup runs before RemoveAll, because afterwards the member's list no longer
            // holds the reaction.
            var activity = _activityFinder.Find(User.Activities, reactionId);
            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a,reactionId));
            UserUpdater.UpdateUser(User);

            if (activity == null)
                return;

            ActivityUpdater.Remove(activity.Id);
        }
    }
}
