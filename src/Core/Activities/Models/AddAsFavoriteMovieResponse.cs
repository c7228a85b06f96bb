/*
 * Response for an add-as-favorite-movie activity, holding the user, the movie and that user's
 * favorite movies alongside the copied base fields.
 */
namespace Common.Core.Activities.Models
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    [DataContract]
    public class AddAsFavoriteMovieResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public AddAsFavoriteMovieResponse(ActivityResponse parent)
            : base(parent)
        {
            // Type is set after the base copy, so it overrides the parent's value. FavoritesMovies
            // starts as an empty list rather than null.
            Type = ActivityModelType.AddAsFavoriteMovie;
            FavoritesMovies = new List<Cinema>();
        }

        #endregion

        #region Public Properties

        [DataMember]
        public UserConversations User { get; set; }

        [DataMember]
        public Cinema Movie { get; set; }

        [DataMember]
        public List<Cinema> FavoritesMovies { get; set; }

        #endregion
    }
}
