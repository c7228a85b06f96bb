/*
 * Adds and removes a user's add-as-favorite activity for a movie, keeping the user's in-memory
 * Activities list, the saved user and the separate activity record in step. Each method edits
 * User.Activities, saves the user through UserUpdater, then writes or deletes the record through
 * ActivityUpdater.
 */
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using System;
using Unity;

namespace Common.Updaters.Activities
{
    public class AddAsFavoriteMovieActivityUpdater : UserActivityUpdater, IAddMovieActivityUpdater
    {
        private readonly IMovieActivityFinder _activityFinder;

        public AddAsFavoriteMovieActivityUpdater(UserConversations user)
            : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<IMovieActivityFinder>(MovieActivityFinder.AddAsFavorite.ToString());
        }

        public void Add(string movieId)
        {
            var activity = _activityFinder.Find(User.Activities, movieId);

            // A repeat Add for the same movie only refreshes Date, so the existing activity keeps
            // its id.
            if (activity != null)
            {
                activity.Date = DateTime.Now;
            }
            else
            {
                activity = new AddAsFavoriteMovieData(ActivityFactory.Create(User.Id)) { MovieId = movieId };
                User.Activities.Add(activity);
            }

            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }
        public void RemoveMovieActivity(string movieId)
        {
            // This is captured before RemoveAll, because afterwards the list no longer holds the
            // activity whose id the store deletion needs.
            var activity = _activityFinder.Find(User.Activities, movieId);

            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a, movieId));

            UserUpdater.UpdateUser(User);

            if (activity == null)
                return;

            ActivityUpdater.Remove(activity.Id);
        }
    }
}
