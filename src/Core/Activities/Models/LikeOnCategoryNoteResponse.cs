/*
 * Response for a like on a category note, holding the like, the movie, the liker, and the note
 * with its author. These users match the LikerId and CategoryNoterId that the user id extractor
 * gathers.
 */
namespace Common.Core.Activities.Models
{
    using System.Runtime.Serialization;

    using SharedObject;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    [DataContract]
    public class LikeOnCategoryNoteResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public LikeOnCategoryNoteResponse(ActivityResponse parent)
            : base(parent)
        {
            // Runs after the base constructor, so this Type overrides the copied one.
            Type = ActivityModelType.LikeOnCategoryNote;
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
        public ElementBaseLiked CategoryNote { get; set; }

        [DataMember]
        public UserConversations CategoryNoter { get; set; }

        #endregion
    }
}
