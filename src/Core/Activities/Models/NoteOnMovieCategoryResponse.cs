/*
 * Response for a note on a movie category, carrying the movie, the note and its author. The
 * author's id is gathered by the user id extractor as CategoryNoterId.
 */
namespace Common.Core.Activities.Models
{
    using System.Runtime.Serialization;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    [DataContract]
    public class NoteOnMovieCategoryResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public NoteOnMovieCategoryResponse(ActivityResponse parent)
            : base(parent)
        {
            // Assigned after the parent's properties are copied, so the parent's Type does not
            // survive.
            Type = ActivityModelType.NoteOnMovieCategory;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public ElementBaseLiked CategoryNote { get; set; }

        [DataMember]
        public UserConversations CategoryNoter { get; set; }

        #endregion
    }
}
