/*
 * Records and withdraws a member's reaction to a comment on a movie category note. Add always
 * builds a fresh activity carrying the reaction, movie, parent comment, note and the three user
 * ids. It appends the activity to the member and saves the member before storing the activity.
 * Remove finds the reaction through a named finder, clears all matching entries from the member
 * and saves. It then deletes the stored activity when one existed.
 */
using System;
using System.Collections.Generic;
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Common.Updaters.Users;
using Unity;

namespace Common.Updaters.Activities
{
    public class ReactionOnCommentCategoryUpdater:UserActivityUpdater, IReactionOnCommentCategoryUpdater
    {
        private readonly IReactionActivityFinder _activityFinder;

        public ReactionOnCommentCategoryUpdater(UserConversations user) : base(user)
        {
            // The finder is picked by name, the string form of ReactionActivityType.CategoryNote.
            // The container must therefore hold an IReactionActivityFinder registered under
            // exactly that name.
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<IReactionActivityFinder>(ReactionActivityType.CategoryNote.ToString());
        }
        /// <summary>
        /// No existing entry is looked up. Calling Add twice with one reaction id leaves two
        /// entries, and Remove would later take both from the member but delete only the first from
        /// the store.
        /// </summary>
        public void Add(Guid reactionId, string movieId, Guid commentParentId, Guid categoryNoteId, string reactionUserId,
            string commentatorParentId, string categoryNoterId)
        {

            var activity = new ReactionOnCommentCategoryData(ActivityFactory.Create(User.Id))
            {
                ReactionId = reactionId,
                MovieId = movieId,
                CommentParentId = commentParentId,
                CategoryNoteId = categoryNoteId,
                ReactionUserId = reactionUserId,
                CommentatorParentId = commentatorParentId,
                CategoryNoterId = categoryNoterId
            };
            User.Activities.Add(activity);

            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }
        public void Remove(Guid reactionId)
        {
            var activity = _activityFinder.Find(User.Activities,reactionId);
            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a,reactionId));
            UserUpdater.UpdateUser(User);

            if (activity == null)
                return;

            ActivityUpdater.Remove(activity.Id);
        }
    }
}
