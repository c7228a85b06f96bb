/*
 * Likes or unlikes a movie for a member, applying the same change to the shared movie record and
 * to the member's own copy of that movie. Like and Dislike differ only in the flag they pass to
 * one shared routine. That routine validates both ids, updates and saves the member's copy,
 * updates and saves the movie, then adds or removes a like-on-movie activity.
 */
using System;
using Common.Containers;
using Common.Datas;
using Common.Factories;
using Common.Providers.Users;
using Common.SharedObject.Cinemas;
using Common.Updaters.Activities;
using Common.Updaters.Likers;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Unity;
using Unity.Resolution;

namespace Common.Updaters.Movies
{
    public class MovieLiker : IEntityLiker
    {
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;
        private readonly IMovieUpdater _movieUpdater;
        private readonly IElementLikeBuilder _elementLikeBuilder;

        /// <summary>
        /// Helpers are created directly; only the per-member copy provider and the activity updater
        /// come from the container.
        /// </summary>
        public MovieLiker()
        {
            _userProvider = new UserProvider();
            _userUpdater = new UserUpdater();
            _elementLikeBuilder = new ElementLikeBuilder();
            _movieUpdater = new MovieUpdater();
        }

        public void Like(string identifier, string entityId)
        {
            Action(identifier, entityId, true);
        }

        public void Dislike(string identifier, string entityId)
        {
            Action(identifier, entityId, false);
        }

        private void Action(string identifier, string entityId, bool toLike)
        {
            // The movie is checked before the member, so an id pair that matches neither reports
            // the movie.
            var movie = MongoContext.Instance.CinemaFactory.GetCinemaById(entityId);
            if (movie == null)
            {
                throw new Exception($"movie with {entityId} does longer exist");
            }

            var user = _userProvider.GetUserByIdentifier(identifier);
            if (user == null)
            {
                throw new Exception($"user with {identifier} does longer exist");
            }

            // The provider, resolved with this member, yields the member's entry for this movie.
            var movieLiked = UnityContainerCommon.GetContainer().Resolve<IMovieLikedAdderProvider>(new ParameterOverride("user", user)).GetMovie(movie);
            // BuildLike receives the same identifier and flag on both copies, keeping them in
            // step.
            _elementLikeBuilder.BuildLike(movieLiked, identifier, toLike);
            _userUpdater.UpdateUser(user);


            _elementLikeBuilder.BuildLike(movie, identifier, toLike);
            _movieUpdater.Update(movie);

            // A dislike removes the like activity rather than recording a separate one.
            if (toLike)
            {
                UnityContainerCommon.GetContainer().Resolve<ILikeOnMovieActivityUpdater>(GetUserParameter(user)).Add(entityId, identifier);
            }
            else
            {
                UnityContainerCommon.GetContainer().Resolve<ILikeOnMovieActivityUpdater>(GetUserParameter(user)).Remove(entityId, identifier);
            }
        }



        /// <summary>
        /// Builds the Unity override for the constructor parameter named "user".
        /// </summary>
        private static ParameterOverride GetUserParameter(object user)
        {
            return new ParameterOverride("user", user);
        }
    }
}
