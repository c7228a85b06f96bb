/*
 * Response for a like on a role note, holding the like, the movie, the liker, and the role note
 * with its author. These users match the LikerId and RoleNoterId that the user id extractor
 * gathers.
 */
namespace Common.Core.Activities.Models
{
    using System.Runtime.Serialization;
    using Common.SharedObject;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    [DataContract]
    public class LikeOnRoleNoteResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public LikeOnRoleNoteResponse(ActivityResponse parent)
            : base(parent)
        {
            // Set after the base copy, so this Type wins over the parent's.
            Type = ActivityModelType.LikeOnRoleNote;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public Like Like { get; set; }

        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public UserConversations Liker { get; set; }

        [DataMember]
        public ElementBaseLiked RoleNote { get; set; }

        [DataMember]
        public UserConversations RoleNoter { get; set; }

        #endregion
    }
}
