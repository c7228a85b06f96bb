/*
 * Works out the tags passed on as discredited: the tags of the user's last movie, plus tags from
 * movies the user marked not interested, excluding tags the user likes. Tags stays an empty list
 * when Build exits early.
 */
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace Common.Suggestions.Movies
{
    public class TagsToDiscreditBuilder
    {
        public IEnumerable<string> Tags { get; private set; }

        readonly MoviesToSuggestRequest _request;

        TagsToDiscreditBuilder() => this.Tags = new List<string>();

        public TagsToDiscreditBuilder(MoviesToSuggestRequest request)

            : this() => this._request = request;

        public void Build()
        {
            // Nothing is discredited unless the user has movies and the last one is among the
            // input movies.
            if (!_request.User.HasMovies() || !_request.InputMovies.HasMovie(_request.User.GetLastMovieLink())) return;

            var movie = _request.InputMovies.GetMovie(_request.User.GetLastMovieLink());

            var notInterestingUserMovies = _request.User.GetMovies(ElementLikedMovieType.NotInterested);

            var notInterestingTagsByMovies = _request.InputMovies.GetMovies(a => notInterestingUserMovies.Any(b => b.GetLink() == a)).GetTagsGroupedByMovies();

            var interestingTags = _request.User.GetTagsLiked().GetElements(Utility.ConvertToList<int>("5,4,3", ','));

            // A not-interested tag is kept only when no liked tag at degree 5, 4 or 3 equals it
            // and its grouped value exceeds 5.
            var tagsGroupedByCountMoviesDiscriminated = notInterestingTagsByMovies.Where(a => interestingTags.All(b => b != a.Key)).ToDictionary(x => x.Key, x => x.Value).Where(a => a.Value > 5).Select(a => a.Key);

            Tags = movie.GetTags().Union(tagsGroupedByCountMoviesDiscriminated);
        }
    }
}
