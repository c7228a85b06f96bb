/*
 * Records a like on a movie as a user activity and removes it again by movie id and liker id. Each
 * method edits User.Activities, saves the user through UserUpdater and then writes or deletes the
 * record through ActivityUpdater.
 */
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Updaters.Activities
{
    public class LikeOnMovieActivityUpdater : UserActivityUpdater, ILikeOnMovieActivityUpdater
    {
        private readonly ILikeOnEnityActivityFinder _activityFinder;

        public LikeOnMovieActivityUpdater(UserConversations user)
            : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<ILikeOnEnityActivityFinder>(LikeOnEnityActivityType.Movies.ToString());
        }

        public void Add(string movieId, string likerId)
        {
            var activity = new LikeOnMovieData(ActivityFactory.Create(User.Id))
            {
                MovieId = movieId,
                LikerId = likerId
            };

            User.Activities.Add(activity);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void Remove(string movieId, string likerId)
        {
            // This is found before RemoveAll so that the id for the store deletion survives; if
            // nothing matches, the user is saved anyway and nothing is deleted.
            var activity = _activityFinder.Find(User.Activities, movieId, likerId);

            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a, movieId, likerId));

            UserUpdater.UpdateUser(User);

            if (activity == null)
                return;

            ActivityUpdater.Remove(activity.Id);
        }
    }
}
