/*
 * Contract returning SuggestedUserMovieModel items for a user id, limited by start and offset.
 */
using System.Collections.Generic;
using Common.Core.Users.Suggestions.Movies.Models;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public interface ISuggestedUserMoviesBuilder
    {
        List<SuggestedUserMovieModel> GetMovies(string userid, int start, int offset);
    }
}
