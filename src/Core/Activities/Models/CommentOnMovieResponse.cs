/*
 * Response for a comment on a movie, holding the comment, the movie and the commentator, whose id
 * the user id extractor gathers as CommentatorId.
 */
namespace Common.Core.Activities.Models
{
    using System.Runtime.Serialization;
    using SharedObject;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    [DataContract]
    public class CommentOnMovieResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public CommentOnMovieResponse(ActivityResponse parent)
            : base(parent)
        {
            // Set after the parent's properties are copied, so the parent's Type never survives.
            Type = ActivityModelType.CommentOnMovie;
        }

        #endregion

        #region Public Properties
        [DataMember]
        public LocalComment Comment { get; set; }

        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public UserConversations Commentator { get; set; }
        #endregion
    }
}
