/*
 * Response for an already-watched movie activity, holding the user, the movie and the user's notes
 * on that movie alongside the copied base fields.
 */
namespace Common.Core.Activities.Models
{
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    [DataContract]
    public class AddAsMovieAreadyWatchedResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public AddAsMovieAreadyWatchedResponse(ActivityResponse parent)
            : base(parent)
        {
            // Assigning Type after the base constructor overrides whatever the parent carried, and
            // Notes starts as an empty list rather than null.
            Type = ActivityModelType.AddAsMovieAreadyWatched;
            Notes = new List<ElementBaseLiked>();
        }

        #endregion

        #region Public Properties
        [DataMember]
        public UserConversations User { get; set; }

        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public List<ElementBaseLiked> Notes { get; set; }

        #endregion
    }
}
