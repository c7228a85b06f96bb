/*
 * Factory producing a new MovieLiked instance without any input arguments.
 */
namespace Common.SharedObject.Conversations
{
    public interface IMovieLikedEntityFactory
    {
        MovieLiked Create();
    }
}
