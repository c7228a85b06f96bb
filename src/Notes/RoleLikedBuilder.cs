/*
 * Builds a new RoleLiked or finds an existing one for an actor in a movie, then attaches it to the
 * user's liked-movie data, creating any missing containers. Finders and factories are resolved
 * from the Unity container on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;
using Common.Factories;
using Common.Notes.Patterns;
using NLog;
using Unity;
using Unity.Resolution;

namespace Common.Notes
{
    public class RoleLikedBuilder : IRoleLikedBuilder
    {
        private readonly ILogger _logger;

        public RoleLikedBuilder(ILogger logger)
        {
            _logger = logger ?? LogManager.GetCurrentClassLogger();
        }

        public RoleLiked Build(UserConversations user, Guid? elementId, Cinema movie, int degree, string pattern, string actorLink)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            if (movie == null)
            {
                throw new ArgumentNullException("movie");
            }

            var unityContainer = UnityContainerCommon.GetContainer();
            var itemLikedFinder = unityContainer.Resolve<IItemLikedFinder>(ItemLikedFinderType.UserRoleLiked.ToString(), new ParameterOverride("user", user));
            var moviePersonFinder = new MoviePersonFinder(movie);

            Actor actor = moviePersonFinder.FindActor(actorLink);
            // With an elementId the existing role is found by movie link and id. Without one, a
            // new role is made from degree, pattern and the actor that actorLink finds.
            ElementBaseLiked roleLiked = elementId.HasValue
                ? itemLikedFinder.Find(movie.Link, elementId.Value)
                : unityContainer.Resolve<IRoleLikedFactory>().Create(degree, pattern, actor);

            IMovieLikedByUserFinder movieLikedByUserFinder = unityContainer
                .Resolve<IMovieLikedByUserFinder>(new ParameterOverride("logger", _logger));
            IMovieLikedFactory movieLikedFactory = unityContainer
                .Resolve<IMovieLikedFactory>();

            // The user's MovieLiked for this movie id is reused if there is one; otherwise a new
            // one is created.
            var movieLiked = movieLikedByUserFinder.Find(user, movie.Id) ?? movieLikedFactory.Create(movie);
            // A role is added only when no role there already has a person with this actor link,
            // so a second note on the same actor is not attached twice.
            if (movieLiked.Roles.All(a => a.Person.Link != actorLink))
            {
                movieLiked.Roles.Add(roleLiked as RoleLiked);
            }

            if (user.Movies == null)
                user.Movies = new MovieLikedEntities();
            if (user.Movies.Elements == null)
                user.Movies.Elements = new List<MovieLiked>();
            // The movie joins the user's list only if no entry already has the same link.
            if (user.Movies.Elements.All(a => a.GetLink() != movie.GetLink()))
            {
                user.Movies.Elements.Add(movieLiked);
            }

            // as yields null when the element found is not a RoleLiked.
            return roleLiked as RoleLiked;
        }
    }
}
