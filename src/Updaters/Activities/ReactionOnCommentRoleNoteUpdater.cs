/*
 * Records and withdraws a member's reaction to a comment on a movie role note. The finder is
 * resolved under the RoleNote name of ReactionActivityType. Add builds a new activity each time
 * and adds it to the member's list. It saves the member, then stores the activity. Remove drops
 * every matching reaction from the member and saves, then deletes the stored activity when one was
 * found.
 */
using System;
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Updaters.Activities
{
    public class ReactionOnCommentRoleNoteUpdater:UserActivityUpdater, IReactionOnCommentRoleNoteUpdater
    {
        private readonly IReactionActivityFinder _activityFinder;

        public ReactionOnCommentRoleNoteUpdater(UserConversations user) : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer()
                .Resolve<IReactionActivityFinder>(ReactionActivityType.RoleNote.ToString());
        }

        /// <summary>
        /// Here roleNoterId comes before commentatorParentId, the reverse of the category-note
        /// reaction updater's order. Callers must pass them by position accordingly.
        /// </summary>
        public void Add(Guid reactionid, string movieId, Guid commentParentId, Guid roleNoteId, string reactionUserId,
            string roleNoterId, string commentatorParentId)
        {

            var activity = new ReactionOnCommentRoleNoteData(ActivityFactory.Create(User.Id))
            {
                ReactionId = reactionid,
                MovieId = movieId,
                CommentParentId = commentParentId,
                RoleNoteId = roleNoteId,
                ReactionUserId = reactionUserId,
                RoleNoterId = roleNoterId,
                CommentatorParentId = commentatorParentId
            };
            User.Activities.Add(activity);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void Remove(Guid reactionId)
        {
            var activity = _activityFinder.Find(User.Activities, reactionId);
            // Removal from the member and the save happen even when nothing matched. In that case
            // the store call below is skipped.
            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a, reactionId));
            UserUpdater.UpdateUser(User);

            if (activity == null)
                return;

            ActivityUpdater.Remove(activity.Id);
        }
    }
}
