/*
 * Turns an output movie list into a stored suggestion record for the user. Build adds one
 * unsuggested entry per movie, and Persist locks the record and writes it to MongoDB, skipping a
 * record with no entries.
 */
using Common.SharedObject;
using Common.SharedObject.Conversations;
using System.Linq;

namespace Common.Suggestions.Movies
{
    public class MoviesToSuggestBuilder
    {
        readonly IMoviesRepository _outputMovies;

        readonly IMoviesToSuggest _movies;

        public MoviesToSuggestBuilder(IMoviesRepository outputMovies, IUserSuggestable user, IMoviesToSuggest movies)
        {
            this._outputMovies = outputMovies;
            // Reusing the existing record's Id makes the Update target that stored record; when
            // there is no existing record, the Id is null.
            this._movies = new MoviesToSuggest { Id = movies?.Id, UserId = user.Id };
        }

        public void Build()
        {
            this._outputMovies.Items.ForEach(item => this._movies.Items.Add(new MoviesToSuggestItem { Link = item.Link, Suggested = false }));
        }

        public void Persist()
        {
            if (this._movies == null || !this._movies.Items.Any()) return;

            this._movies.LockCompile();

            Datas.MongoContext.Instance.MoviesToSuggest.Update(_movies as MoviesToSuggest);
        }
    }
}
