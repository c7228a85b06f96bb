/*
 * Response for a like on a movie, carrying the like, the movie and the liker, whose id the user id
 * extractor gathers as LikerId.
 */
namespace Common.Core.Activities.Models
{
    using System.Runtime.Serialization;

    using SharedObject;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    [DataContract]
    public class LikeOnMovieResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public LikeOnMovieResponse(ActivityResponse parent)
            : base(parent)
        {
            // Assigned after the parent's values are copied, which replaces the parent's Type.
            Type = ActivityModelType.LikeOnMovie;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public Like Like { get; set; }

        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public UserConversations Liker { get; set; }

        #endregion
    }
}
