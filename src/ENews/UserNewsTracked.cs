/*
 * Wraps a news item with a mark flag and a priority level that sentence builders set.
 */
using Common.SharedObject.ENews;

namespace Common.ENews
{
    public class UserNewsTracked
    {
        public UserNewsTracked(News news)
        {
            News = news;
        }

        public News News { get; }
        public bool Marked { get; private set; }
        public int Level { get; private set; }

        /// <summary>
        /// The last call wins; both values are overwritten, never combined.
        /// </summary>
        public void Mark(int level, bool mark = true)
        {
            Marked = mark;
            Level = level;
        }
    }
}
