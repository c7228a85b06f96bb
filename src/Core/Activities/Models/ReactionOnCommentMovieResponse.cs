/*
 * Response for a reaction to a comment on a movie. It holds the reacting comment, its parent
 * comment, the movie, and the authors of both comments, whose ids the user id extractor gathers as
 * ReactionUserId and CommentatorParentId.
 */
namespace Common.Core.Activities.Models
{
    using System.Runtime.Serialization;
    using SharedObject;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    [DataContract]
    public class ReactionOnCommentMovieResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public ReactionOnCommentMovieResponse(ActivityResponse parent)
            : base(parent)
        {
            // Assigned after the parent's values are copied, so this Type wins.
            Type = ActivityModelType.ReactionOnCommentMovie;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public LocalComment Comment { get; set; }

        [DataMember]
        public LocalComment ParentComment { get; set; }

        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public UserConversations CommentatorParentUser { get; set; }

        [DataMember]
        public UserConversations Commentator { get; set; }
        #endregion
    }
}
