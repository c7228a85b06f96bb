/*
 * Response for a movie-to-watch activity, carrying the user and the movie together with the base
 * activity fields.
 */
namespace Common.Core.Activities.Models
{
    using System.Runtime.Serialization;

    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    [DataContract]
    public class AddAsMovieToWatchResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public AddAsMovieToWatchResponse(ActivityResponse parent)
            : base(parent)
        {
            // Type is fixed here after the parent's values are copied, which replaces the parent's
            // Type.
            Type = ActivityModelType.AddAsMovieToWatch;
        }

        #endregion

        #region Public Properties

        [DataMember]
        public UserConversations User { get; set; }

        [DataMember]
        public Cinema Movie { get; set; }

        #endregion
    }
}
