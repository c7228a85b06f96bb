/*
 * Scans each movie's roles and collects, per actor, the movies where a role's pattern is
 * Monumental or Excellent. It returns the actor records built by ActorWithMovieLikedsBuilder.
 */
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using MoreLinq;
using System.Collections.Generic;
using System.Linq;

namespace Common.Suggestions.Movies.FavoritesActors
{
    public class FavoritesActorsBuider : IFavoritesActorsBuider
    {
        public IEnumerable<IActorWithMovieLiked> GetActors(IEnumerable<IMovieLinkable> movies)
        {
            var actorsBuilder = new ActorWithMovieLikedsBuilder();

            movies.ForEach(movie =>
            {
                if (!movie.GetRoles().Any()) return;

                // Every Monumental role counts; movie.Movie is cast with as, so a movie that is
                // not a FilmBase is stored as null.
                movie.GetRoles().Where(a => a.Pattern == NoteOptionsChoiceType.Monumental.ToString()).ForEach(role => actorsBuilder.SetElement(role.Person, movie.Movie as FilmBase, NoteOptionsChoiceType.Monumental));

                // An Excellent role counts only if the same person Link has at least four
                // Excellent roles in this one movie, and that person is then recorded once; with
                // three such roles the person is skipped.
                movie.GetRoles().Where(a => a.Pattern == NoteOptionsChoiceType.Excellent.ToString()).GroupBy(a => a.Person.Link, x => x).Where(a => a.Count() >= 4).SelectMany(a => a).DistinctBy(a => a.Person.Link).ForEach(role => actorsBuilder.SetElement(role.Person, movie.Movie as FilmBase, NoteOptionsChoiceType.Excellent));
            });

            return actorsBuilder.Elements.AsEnumerable();
        }
    }
}
