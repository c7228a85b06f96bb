/*
 * Derives favorite actors, each paired with the liked movies linked to them, from a sequence of
 * movie links.
 */
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using System.Collections.Generic;

namespace Common.Suggestions.Movies.FavoritesActors
{
    public interface IFavoritesActorsBuider
    {
        IEnumerable<IActorWithMovieLiked> GetActors(IEnumerable<IMovieLinkable> movies);
    }
}
