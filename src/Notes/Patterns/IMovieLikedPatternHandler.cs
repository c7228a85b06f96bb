/*
 * Contract taking a user id, a movie id, a pattern string and a degree, returning nothing.
 */
namespace Common.Notes.Patterns
{
    public interface IMovieLikedPatternHandler
    {
        void Build(string userid, string movieId, string pattern, int degree);
    }
}
