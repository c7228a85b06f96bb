/*
 * Response for a reaction to a comment on a role note. It holds the reacting comment and its
 * parent, the movie, both comment authors, and the role note with its author. These three users
 * match the ReactionUserId, CommentatorParentId and RoleNoterId that the user id extractor
 * gathers.
 */
namespace Common.Core.Activities.Models
{
    using System.Runtime.Serialization;
    using SharedObject;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    [DataContract]
    public class ReactionOnCommentRoleNoteResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public ReactionOnCommentRoleNoteResponse(ActivityResponse parent)
            : base(parent)
        {
            // Runs after the base constructor's copy, so this Type overrides the parent's value.
            Type = ActivityModelType.ReactionOnCommentRoleNote;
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

        [DataMember]
        public ElementBaseLiked RoleNote { get; set; }

        [DataMember]
        public UserConversations RoleNoter { get; set; }
        #endregion
    }
}
