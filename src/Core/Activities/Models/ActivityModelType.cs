/*
 * Data-contract enum of sixteen activity kinds, each pairing an action (comment, reaction, like,
 * note, add as) with a target such as a movie, a category note, a role note or news. Values are
 * implicit and run 0 to 15 in declaration order, from CommentOnMovie to LikeOnNews, so inserting a
 * member mid-list changes the numeric value of every later one.
 */
using System.Runtime.Serialization;

namespace Common.Core.Activities.Models
{
    [DataContract]
    public enum ActivityModelType
    {
        [EnumMember]
        CommentOnMovie = 0,
        [EnumMember]
        CommentOnCategoryNote,
        [EnumMember]
        CommentOnRoleNote,
        [EnumMember]
        ReactionOnCommentCategoryNote,
        [EnumMember]
        ReactionOnCommentMovie,
        [EnumMember]
        ReactionOnCommentRoleNote,
        [EnumMember]
        LikeOnMovie,
        [EnumMember]
        LikeOnCategoryNote,
        [EnumMember]
        LikeOnRoleNote,
        [EnumMember]
        NoteOnMovieCategory,
        [EnumMember]
        NoteOnMovieRole,
        [EnumMember]
        AddAsFavoriteMovie,
        [EnumMember]
        AddAsMovieToWatch,
        [EnumMember]
        AddAsMovieAreadyWatched,
        [EnumMember]
        CommentOnNews,
        [EnumMember]
        LikeOnNews
    }
}
