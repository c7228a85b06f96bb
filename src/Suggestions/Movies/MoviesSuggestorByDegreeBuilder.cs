/*
 * Picks movies for one tag degree from the input, after movies already suggested to the user are
 * dropped. It takes those in the user's liked categories at that degree, then those carrying liked
 * tags at that degree other than the discredited ones, capped at a count. With nothing liked at
 * the degree, the whole filtered input is returned. Compute must be called before OutPutMovies is
 * read.
 */
using Common.SharedObject.Conversations;
using System.Collections.Generic;
using System.Linq;

namespace Common.Suggestions.Movies
{
    public class MoviesSuggestorByDegreeBuilder
    {
        IMoviesRepository _inputMovies;

        public IMoviesRepository OutPutMovies { get { return _outPutMovies; } }
        IMoviesRepository _outPutMovies;

        IUserSuggestable _user;

        int _degree;

        IEnumerable<string> _tagsToDiscredit;
        int _moviesCount;

        public MoviesSuggestorByDegreeBuilder(IMoviesRepository movies, IUserSuggestable user, IEnumerable<string> tagsToDiscredit, int degree, int moviesCount)
        {
            this._user = user;
            // Already-suggested movies are filtered out once here, so every query in Compute sees
            // only unsuggested ones.
            _inputMovies = movies.GetMovies(a => !_user.AreadySuggested(a));
            this._tagsToDiscredit = tagsToDiscredit;
            this._degree = degree;
            this._moviesCount = moviesCount;
        }

        public void Compute()
        {
            var categoriesLoved = _user.GetCategoriesLiked().GetElements(_degree);

            if (categoriesLoved.Any())

                this._outPutMovies = this._inputMovies.GetMoviesWithThisCategories(categories => categoriesLoved.Any(b => categories.Any(c => c == b)));

            var tagsLoved = _user.GetTagsLiked().GetElements(_degree, _tagsToDiscredit.ToList());

            if (tagsLoved.Any())
            {
                if (this._outPutMovies != null)

                    this._outPutMovies.Items.AddRange(this._inputMovies.GetMoviesWithThisTags(tags => tagsLoved.Any(b => tags.Any(c => c == b))).Items);
                else this._outPutMovies = this._inputMovies.GetMoviesWithThisTags(tags => tagsLoved.Any(b => tags.Any(c => c == b)));

                // The cap applies to the combined category and tag list, and only when liked tags
                // exist. A movie matching both is listed twice before the cap. With 4 category
                // matches and a cap of 3, only the first 3 category movies remain.
                _outPutMovies = new MoviesRepository(this._outPutMovies.Items.Take(_moviesCount));
            }

            if (!categoriesLoved.Any() && !tagsLoved.Any())
                this._outPutMovies = this._inputMovies;
        }
    }
}
