/*
 * A user seen as a target for suggestions: a settable Id, the user's movies (all or by type), the
 * last movie link, tag and category likes, and favorite actors.
 */
using Common.SharedObject.Cinemas;
using System.Collections.Generic;

namespace Common.SharedObject.Conversations
{
    public interface IUserSuggestable
    {
        string Id { get; set; }

        bool HasMovies();

        string GetLastMovieLink();

        /// <summary>
        /// Checks a movie link against the links already suggested to this user.
        /// </summary>
        bool AreadySuggested(string link);

        IElementsSystemLiked GetTagsLiked();

        IElementsSystemLiked GetCategoriesLiked();

        IList<IMovieLinkable> GetMovies(ElementLikedMovieType type);

        IList<IMovieLinkable> GetMovies();

        IEnumerable<IActorLiked> GetFavoritesActors();
    }    
}
