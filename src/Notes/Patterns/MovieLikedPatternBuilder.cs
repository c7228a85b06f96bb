/*
 * Sets a movie entry's current pattern, degree and update time, and keeps one dated history item
 * per pattern.
 */
using Common.SharedObject.Conversations;
using System;
using System.Linq;

namespace Common.Notes.Patterns
{
    public class MovieLikedPatternBuilder : IMovieLikedPatternBuilder
    {
        #region Implementation of IMovieLikedPatternBuilder

        public void Update(MovieLiked movie, string pattern, int degree)
        {
            if (movie == null)
                return;

            movie.Pattern = pattern;
            // A zero or negative degree leaves the stored degree as it is, which lets callers
            // refresh the pattern without changing the score.
            if (degree > 0)
                movie.Degree = degree;

            movie.UpdatedDate = DateTime.Now;

            // A pattern not yet in the history is appended, while a known one only has its date
            // refreshed, so this code never adds a second item with the same pattern. For example,
            // a history holding only x becomes x then noted; a second noted call only moves the
            // noted date.
            if (movie.StatusHistoricalItems.All(a => a.Pattern != pattern))
            {
                movie.StatusHistoricalItems.Add(new MovieLikedStatusHistoricalItem(pattern));
                return;
            }

            MovieLikedStatusHistoricalItem item = movie.StatusHistoricalItems.SingleOrDefault(a => a.Pattern == pattern);
            if (item != null)
                item.Date = DateTime.Now;
        }

        #endregion
    }
}
