/*
 * Spreads a person's photo to every place that references them by Link. It goes through the bound
 * movies' four credit lists, then their award items, then the movie roles of the bound users.
 * Credit updates go through ICastingPhotoPropager, which reloads and saves each movie. Award items
 * are edited on the movie objects held in the list. User roles are edited and saved through
 * IUserUpdater.
 */
using Common.Providers.Users;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.Persons;
using Common.Updaters.Users;
using Evrifen.Teamcity.Loggers;
using MoreLinq;
using NLog;
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace Common.Core.PhotoPropagers
{
    public class PersonProfilPhotoPropager : IPersonProfilPhotoPropager
    {
        /// <summary>
        /// Static, so every instance shares it. It is also passed into the casting propager, so
        /// both write to the same logger.
        /// </summary>
        protected static readonly IProviderLogger Logger = new TeamcityLogger(LogManager.GetCurrentClassLogger());

        /// <summary>
        /// Bound once by the public constructor. Propage reads them but never replaces them.
        /// </summary>
        private readonly List<string> _userIds;
        private readonly List<Cinema> _movies;

        private readonly ICastingPhotoPropager _castingPhotoPropager;
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;
        private PersonProfilPhotoPropager()
        {
            var container = Containers.UnityContainerCommon.GetContainer();

            _userProvider = container.Resolve<IUserProvider>();
            _userUpdater = container.Resolve<IUserUpdater>();

            // The override only applies if the name "logger" matches a constructor parameter of
            // the resolved type. CastingPhotoPropager's public constructor has exactly that
            // parameter name.
            _castingPhotoPropager = container.Resolve<ICastingPhotoPropager>
                (
                    new Unity.Resolution.ParameterOverride("logger", Logger)
                );
        }

        public PersonProfilPhotoPropager(List<string> users, List<Cinema> movies)
            : this()
        {
            _movies = movies;
            _userIds = users;
        }

        /// <summary>
        /// Expects a non-null person and movies whose Actors, Producers, Writers and Directors
        /// lists are not null. Awards may be null, and Film may be null on an award item.
        /// </summary>
        public void Propage(Person person)
        {
            // Each movie that credits the person is passed on; the casting propager then re-reads
            // the stored movie and saves it.
            _movies
                .Where(a =>
                    a.Actors.Any() &&
                    a.Actors.Any(b => b.Link == person.Link)
                )
                .ForEach(movie =>
                {
                    _castingPhotoPropager.Propage(CastingProviderType.Actor, person, movie);
                });

            _movies
                .Where(a =>
                    a.Producers.Any() &&
                    a.Producers.Any(b => b.Link == person.Link)
                )
                .ForEach(movie =>
                {
                    _castingPhotoPropager.Propage(CastingProviderType.Producer, person, movie);
                });

            _movies
                .Where(a =>
                    a.Writers.Any() &&
                    a.Writers.Any(b => b.Link == person.Link)
                )
                .ForEach(movie =>
                {
                    _castingPhotoPropager.Propage(CastingProviderType.Writer, person, movie);
                });

            _movies
                .Where(a =>
                    a.Directors.Any() &&
                    a.Directors.Any(b => b.Link == person.Link)
                )
                .ForEach(movie =>
                {
                    _castingPhotoPropager.Propage(CastingProviderType.Director, person, movie);
                });

            // Award items are matched on Film.Link rather than on a credit list, so each movie is
            // filtered first and its items are rewritten below.
            _movies
                .Where(a =>
                    a.Awards != null &&
                    a.Awards.Any(b =>
                        b.Items.Any(c =>
                            c.Film != null && c.Film.Link == person.Link
                        )
                    )
                )
                .ForEach(movie =>
                {
                    // Sets the photo directly on the award items of this movie object; this method
                    // does not pass the movie to an updater.
                    movie.Awards
                        .SelectMany(a => a.Items)
                        .Where(c => c.Film != null && c.Film.Link == person.Link)
                        .ForEach(item => { item.Film.Photo = person.Photo; });
                });

            // Loads each user by identifier and skips users with no movies or no element list.
            _userIds.ForEach(userid =>
            {
                var userToupdate = _userProvider.GetUserByIdentifier(userid);

                if (userToupdate.Movies != null && userToupdate.Movies.Elements != null)
                {
                    userToupdate.Movies.Elements.ForEach(element =>
                    {
                        element.Roles.ForEach(role =>
                        {
                            if (role.Person.Link != person.Link) return;

                            role.Person.Photo = person.Photo;
                            // Saves once per matching role. A user with three roles for this
                            // person is therefore updated three times.
                            _userUpdater.UpdateUser(userToupdate);

                            Logger.Info(string.Format("Role for person {0}", person.Link));
                        });
                    });
                }
            });
        }
    }
}
