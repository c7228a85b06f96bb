/*
 * Shared base for the activity updaters. It resolves the member saver, the activity factory and
 * the activity store once from the container. It holds the member whose activity list the
 * subclasses edit, and guarantees that list is never null after construction.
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
    public abstract class UserActivityUpdater : IUserActivityUpdater
    {

        protected readonly IUserUpdater UserUpdater;
        protected readonly IActivityFactory ActivityFactory;
        protected readonly IActivityUpdater ActivityUpdater;
        protected readonly UserConversations User;

        /// <summary>
        /// Private and chained through this(), so every subclass gets the three services before the
        /// member checks run.
        /// </summary>
        private UserActivityUpdater()
        {
            var container = UnityContainerCommon.GetContainer();
            UserUpdater = container.Resolve<IUserUpdater>();
            ActivityFactory = container.Resolve<IActivityFactory>();
            ActivityUpdater = container.Resolve<IActivityUpdater>();

        }
        protected UserActivityUpdater(UserConversations user):this()
        {
            if (user == null)
                throw new ArgumentNullException(nameof(user));

            // Subclasses call Find, RemoveAll and Add on Activities without null checks, relying
            // on this.
            if (user.Activities == null)
                user.Activities = new List<ActivityData>();

            User = user;

        }

        /// <summary>
        /// Removes entries by id from the member only and saves the member. The activity store is
        /// not touched, unlike the subclasses' Remove methods.
        /// </summary>
        public void Remove(string activityId)
        {
            if (User.Activities == null)
                return;

            User.Activities.RemoveAll(a => a.Id == activityId);
           UserUpdater.UpdateUser(User);
        }
    }
}
