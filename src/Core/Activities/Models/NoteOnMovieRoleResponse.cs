/*
 * Response for a note on a movie role, carrying the movie, the role note and its author, whose id
 * the user id extractor gathers as RoleNoterId.
 */
namespace Common.Core.Activities.Models
{
    using System.Runtime.Serialization;

    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    [DataContract]
    public class NoteOnMovieRoleResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public NoteOnMovieRoleResponse(ActivityResponse parent)
            : base(parent)
        {
            // Runs after the base copy, which makes this Type override the copied one.
            Type = ActivityModelType.NoteOnMovieRole;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public ElementBaseLiked RoleNote { get; set; }

        [DataMember]
        public UserConversations RoleNoter { get; set; }

        #endregion
    }
}
