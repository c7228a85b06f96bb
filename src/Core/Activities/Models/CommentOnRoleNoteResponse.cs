/*
 * Response for a comment on a role note, holding the comment, the movie, the commentator, and the
 * role note with its author. The two user fields match the RoleNoterId and CommentatorId gathered
 * by the user id extractor.
 */
namespace Common.Core.Activities.Models
{
    using System.Runtime.Serialization;
    using SharedObject;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    [DataContract]
    public class CommentOnRoleNoteResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public CommentOnRoleNoteResponse(ActivityResponse parent)
            : base(parent)
        {
            // Assigned after the base copy, so it replaces the parent's Type.
            Type = ActivityModelType.CommentOnRoleNote;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public LocalComment Comment { get; set; }

        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public UserConversations Commentator { get; set; }

        [DataMember]
        public ElementBaseLiked RoleNote { get; set; }

        [DataMember]
        public UserConversations RoleNoter { get; set; }
        #endregion
    }
}
