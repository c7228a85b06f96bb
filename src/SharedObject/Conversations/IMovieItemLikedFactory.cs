/*
 * Creates MovieItemLiked objects, either empty or from an evaluation type, optionally with degree
 * and pattern.
 */
namespace Common.SharedObject.Conversations
{
    public interface IMovieItemLikedFactory
    {
        MovieItemLiked Create();

        MovieItemLiked Create(EvaluateElementType type);

        MovieItemLiked Create(int degree, string pattern, EvaluateElementType type);
    }
}
