/*
 * Serializable records of an actor and the movies recorded for that actor, with each movie paired
 * with the appreciation value under which it was recorded.
 */
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.Suggestions.Movies.FavoritesActors
{
    [DataContract]
    public class ActorWithMovieLiked : IActorWithMovieLiked, IActorLiked
    {
        /// <summary>
        /// The public constructor chains here so that Movies starts as an empty list and callers
        /// can add to it directly.
        /// </summary>
        private ActorWithMovieLiked() => Movies = new List<ActorWithMovieLikedItem>();

        public ActorWithMovieLiked(Actor actor) : this() => Actor = actor;

        [DataMember]
        public Actor Actor { get; set; }

        [DataMember]
        public List<ActorWithMovieLikedItem> Movies { get; set; }
    }

    [DataContract]
    public class ActorWithMovieLikedItem
    {
        public ActorWithMovieLikedItem(FilmBase movie, NoteOptionsChoiceType type)
        {
            Movie = movie;
            Appreciation = type;
        }

        [DataMember]
        public FilmBase Movie { get; set; }

        [DataMember]
        public NoteOptionsChoiceType Appreciation { get; set; }
    }
}
