/*
 * Accumulates actor records, one per actor full name, and appends each reported movie and
 * appreciation to that actor's list.
 */
using Common.SharedObject;
using Common.SharedObject.PersonBases;
using System.Collections.Generic;
using System.Linq;

namespace Common.Suggestions.Movies.FavoritesActors
{
    public class ActorWithMovieLikedsBuilder
    {
        public List<ActorWithMovieLiked> Elements { get; }

        public ActorWithMovieLikedsBuilder() => Elements = new List<ActorWithMovieLiked>();

        public void SetElement(Actor actor, FilmBase movie, SharedObject.Conversations.NoteOptionsChoiceType appreciation)
        {
            // Actors are matched by FullName rather than by object, so two Actor instances with
            // the same name share one record, which the lookup below then finds.
            if (Elements.All(a => a.Actor.FullName != actor.FullName))

                Elements.Add(new ActorWithMovieLiked(actor));

            Elements.SingleOrDefault(a => a.Actor.FullName == actor.FullName)?.Movies.Add(new ActorWithMovieLikedItem(movie, appreciation));
        }
    }
}
