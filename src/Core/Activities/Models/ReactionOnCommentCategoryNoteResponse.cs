/*
 * Response for a reaction to a comment on a category note. It holds both the reacting comment and
 * its parent comment, the movie, the authors of each, and the category note with its author. These
 * three users match the ReactionUserId, CommentatorParentId and CategoryNoterId gathered by the
 * user id extractor.
 */
namespace Common.Core.Activities.Models
{
    using System.Runtime.Serialization;
    using SharedObject;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    [DataContract]
    public class ReactionOnCommentCategoryNoteResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public ReactionOnCommentCategoryNoteResponse(ActivityResponse parent)
            : base(parent)
        {
            // Set after the base copy, so this Type replaces the parent's.
            Type = ActivityModelType.ReactionOnCommentCategoryNote;
        }

        #endregion

        #region Public Properties
        [DataMember]
        public LocalComment Comment { get; set; }

        /// <summary>
        /// ParentComment is the comment being reacted to, and CommentatorParentUser is its author.
        /// </summary>
        [DataMember]
        public LocalComment ParentComment { get; set; }

        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public UserConversations CommentatorParentUser { get; set; }

        [DataMember]
        public UserConversations Commentator { get; set; }

        [DataMember]
        public ElementBaseLiked CategoryNote { get; set; }

        [DataMember]
        public UserConversations CategoryNoter { get; set; }
        #endregion
    }
}
