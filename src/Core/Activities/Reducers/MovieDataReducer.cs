/*
 * Builds a trimmed copy of a movie holding only Id, Name, Link, Photo and ReleaseDate.
 */
using Common.SharedObject.Cinemas;

namespace Common.Core.Activities.Reducers
{
    public class MovieDataReducer : IMovieDataReducer
    {
        /// <summary>
        /// Every other Cinema property keeps its default on the new object; a null movie throws
        /// NullReferenceException.
        /// </summary>
        public Cinema GetMovie(Cinema movie)
        {
            return new Cinema
            {
                Id = movie.Id,
                Name = movie.Name,
                Link = movie.Link,
                Photo = movie.Photo,
                ReleaseDate = movie.ReleaseDate
            };
        }
    }
}
