/*
 * Builds a page of movie suggestions for a user identifier. It loads the user, asks the suggestion
 * provider for movies, converts each one through the single-movie builder, then asks for the
 * user's suggestion record to be set up for compiling. The paging values start and offset are
 * passed through unchanged.
 */
using System;
using System.Collections.Generic;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.Users;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Core.Users.Suggestions.Movies.Models;
using Common.Suggestions.Movies;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class SuggestedUserMoviesBuilder : ISuggestedUserMoviesBuilder
    {
        private readonly IMoviesSuggestionProvider _moviesSuggestionProvider;
        private readonly ISuggestedUserMovieBuilder _suggestedUserMovieBuilder;
        private readonly IUserProvider _userProvider;
        private readonly IMoviesToSuggestCompileSetupper _moviesToSuggestCompileSetupper;

        public SuggestedUserMoviesBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _moviesSuggestionProvider = container.Resolve<IMoviesSuggestionProvider>();
            _suggestedUserMovieBuilder = container.Resolve<ISuggestedUserMovieBuilder>();
            _userProvider = container.Resolve<IUserProvider>();
            _moviesToSuggestCompileSetupper = container.Resolve<IMoviesToSuggestCompileSetupper>();
        }

        public List<SuggestedUserMovieModel> GetMovies(string userid, int start, int offset)
        {
            if (userid.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(userid));
            }

            var user = _userProvider.GetUserByIdentifier(userid);
            if (user == null)
            {
                throw new UserNotExistException(userid);
            }
            // Both dates are DateTime.MinValue and both filter arguments are null; only start and
            // offset come from the caller.
            var movies = _moviesSuggestionProvider.GetMovies(user, DateTime.MinValue, DateTime.MinValue, null, null, start, offset);

            var list = new List<SuggestedUserMovieModel>();

            foreach (var movie in movies)
            {
                list.Add(_suggestedUserMovieBuilder.Build(user, movie));  
            }

            // The compile setup runs only after the whole page is built, so it is skipped when any
            // build throws; it uses the stored user's Id rather than the identifier argument.
            _moviesToSuggestCompileSetupper.Setup(user.Id);

            return list;
        }
    }
}
