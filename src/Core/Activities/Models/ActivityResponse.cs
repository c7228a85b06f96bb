/*
 * Base data contract for all activity responses, carrying the Type, Id, acting UserId and Date
 * shared by every activity. Subclasses are built from a plain ActivityResponse made by
 * ActivityResponseFactory. They copy its values through the protected constructor and then set
 * their own Type.
 */
namespace Common.Core.Activities.Models
{
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <summary>
    /// The KnownType list lets the DataContractSerializer accept these subclasses wherever an
    /// ActivityResponse is declared, so each new response type must be listed here.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(CommentOnMovieResponse))]
    [KnownType(typeof(CommentOnRoleNoteResponse))]
    [KnownType(typeof(CommentOnCategoryNoteResponse))]
    [KnownType(typeof(ReactionOnCommentCategoryNoteResponse))]
    [KnownType(typeof(ReactionOnCommentMovieResponse))]
    [KnownType(typeof(ReactionOnCommentRoleNoteResponse))]
    [KnownType(typeof(LikeOnRoleNoteResponse))]
    [KnownType(typeof(LikeOnMovieResponse))]
    [KnownType(typeof(LikeOnCategoryNoteResponse))]
    [KnownType(typeof(NoteOnMovieCategoryResponse))]
    [KnownType(typeof(NoteOnMovieRoleResponse))]
    [KnownType(typeof(AddAsFavoriteMovieResponse))]
    [KnownType(typeof(AddAsMovieAreadyWatchedResponse))]
    [KnownType(typeof(AddAsMovieToWatchResponse))]
    [KnownType(typeof(LikeOnNewsResponse))]
    [KnownType(typeof(CommentOnNewsResponse))]
    public class ActivityResponse
    {
        #region Constructors and Destructors

        public ActivityResponse()
        {
        }

        /// <summary>
        /// Copies, by reflection, each public property of parent whose name also exists on this
        /// type. References are assigned rather than cloned, and a null parent throws.
        /// </summary>
        protected ActivityResponse(ActivityResponse parent)
        {
            foreach (var propertyInfo in parent.GetType().GetProperties())
            {
                // The null-conditional skips names that this type lacks, so a parent carrying
                // extra properties does not fail.
                GetType().GetProperty(propertyInfo.Name)?.SetValue(this, propertyInfo.GetValue(parent, null), null);
            }
        }

        #endregion

        #region Public Properties

        [DataMember]
        public ActivityModelType Type { get; set; }

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        #endregion
    }
}
