/*
 * An actor-liked item that also lists the liked movies linked to that actor.
 */
using System.Collections.Generic;
using Common.SharedObject.Conversations;

namespace Common.Suggestions.Movies.FavoritesActors
{
    public interface IActorWithMovieLiked : IActorLiked
    {
        List<ActorWithMovieLikedItem> Movies { get; }
    }

}
