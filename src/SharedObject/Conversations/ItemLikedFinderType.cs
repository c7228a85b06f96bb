/*
 * Selects which liked-item lookup to use, by identifier or by user, for movie items or role likes.
 */
namespace Common.SharedObject.Conversations
{
    public enum ItemLikedFinderType
    {
        IdentifierMovieItem,
        UserMovieItem,
        IdentifierRoleLiked,
        UserRoleLiked
    }
}
