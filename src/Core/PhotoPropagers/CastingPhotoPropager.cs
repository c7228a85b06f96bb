/*
 * Copies a person's photo onto their entry in one credit list (actors, producers, writers or
 * directors) of a movie and saves the movie. ICastingProvider picks the list, IMoviesProvider
 * reloads the movie, and IMovieUpdater persists it.
 */
using Common.Containers;
using Common.Providers.Movies;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Persons;
using Common.Updaters.Movies;
using Evrifen.Teamcity.Loggers;
using System;
using System.Linq;
using Unity;

namespace Common.Core.PhotoPropagers
{
    public class CastingPhotoPropager : ICastingPhotoPropager
    {
        private readonly ICastingProvider _castingProvider;
        private readonly IMoviesProvider _moviesProvider;
        private readonly IMovieUpdater _movieUpdater;
        private readonly IProviderLogger _logger;

        /// <summary>
        /// Resolves the collaborators from the shared Unity container. The public constructor
        /// chains here first and then sets the logger.
        /// </summary>
        private CastingPhotoPropager()
        {
            var container = UnityContainerCommon.GetContainer();

            _castingProvider = container.Resolve<ICastingProvider>();
            _moviesProvider = container.Resolve<IMoviesProvider>();
            _movieUpdater = container.Resolve<IMovieUpdater>();
        }

        public CastingPhotoPropager(IProviderLogger logger)
            : this()
        {
            _logger = logger;
        }

        public void Propage(CastingProviderType type, Person person, Cinema movie)
        {
            if (movie == null)
                throw new ArgumentNullException("movie");

            if (person == null)
                throw new ArgumentNullException("person");

            // Checks the caller's copy first. If the link is absent, or the list is empty (All is
            // then true), nothing is reloaded or saved.
            if (_castingProvider.GetList(type, movie).All(a => a.Link != person.Link))
                return;

            // Reloads by Id so the edit is made on the stored movie, and then looks up the link
            // again in that copy.
            movie = _moviesProvider.GetMovieById(movie.Id);

            var casting = _castingProvider.GetList(type, movie).FirstOrDefault(a => a.Link == person.Link);

            if (casting == null)
                return;

            casting.Photo = person.Photo;

            // Saves the whole movie, and only when a matching entry was found.
            _movieUpdater.Update(movie);

            _logger.Info(string.Format("Role {0} for movie {1}", type.ToString(), movie.GetName()));
        }
    }
}
