/*
 * Base record for user activities, serialized both by the MongoDB driver and through data
 * contracts. Each subclass is listed twice: in BsonKnownTypes, so the driver can rebuild the right
 * subclass from a stored document, and in KnownType for data-contract serialization. A new
 * subclass needs both entries. Subclasses are built from a base record, such as one made by
 * ActivityFactory, through the copy constructor, and then set their own Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;
using Common.SharedObject;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.Datas.CollectionFactories.Activities
{ 
    [Serializable]
    [DataContract]
    [BsonKnownTypes(typeof(CommentOnMovieData), 
        typeof(CommentOnRoleNoteData), 
        typeof(CommentOnCategoryNoteData), 
        typeof(ReactionOnCommentCategoryData), 
        typeof(ReactionOnCommentMovieData), 
        typeof(ReactionOnCommentRoleNoteData), 
        typeof(LikeOnCategoryNoteData), 
        typeof(LikeOnMovieData), 
        typeof(LikeOnRoleNoteData), 
        typeof(NoteOnMovieRoleData), 
        typeof(NoteOnMovieCategoryData),
        typeof(AddAsFavoriteMovieData),
        typeof(AddAsMovieToWatchData),
        typeof(AddAsMovieAreadyWatchedData),
    typeof(LikeOnNewsData),
    typeof(CommentOnNewsData))]
    [KnownType(typeof(CommentOnMovieData))]
    [KnownType(typeof(CommentOnRoleNoteData))]
    [KnownType(typeof(CommentOnCategoryNoteData))]
    [KnownType(typeof(ReactionOnCommentCategoryData))]
    [KnownType(typeof(ReactionOnCommentMovieData))]
    [KnownType(typeof(ReactionOnCommentRoleNoteData))]
    [KnownType(typeof(LikeOnCategoryNoteData))]
    [KnownType(typeof(LikeOnMovieData))]
    [KnownType(typeof(LikeOnRoleNoteData))]
    [KnownType(typeof(NoteOnMovieRoleData))]
    [KnownType(typeof(NoteOnMovieCategoryData))]
    [KnownType(typeof(AddAsFavoriteMovieData))]
    [KnownType(typeof(AddAsMovieToWatchData))]
    [KnownType(typeof(AddAsMovieAreadyWatchedData))]
    [KnownType(typeof(LikeOnNewsData))]
    [KnownType(typeof(CommentOnNewsData))]
    public class ActivityData : Data
    {
        /// <summary>
        /// Used by ActivityFactory, and by the reaction subclasses before their own copy loop.
        /// </summary>
        public ActivityData()
        {
        }

        /// <summary>
        /// Copies by reflection. For each public property of the parent's runtime type, it looks up
        /// the same name on this object's runtime type and sets it, skipping names this type lacks.
        /// Reference-typed values end up shared with the parent, not cloned.
        /// </summary>
        public ActivityData(ActivityData parent)
        {
            foreach (var prop in parent.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name)?.SetValue(this, prop.GetValue(parent, null),null);
            }
        }
        [DataMember]
        public string UserId { get; set; }
        [DataMember]
        public DateTime  Date { get; set; }
        /// <summary>
        /// Every subclass constructor assigns this after the copy, overriding any value copied from
        /// the parent.
        /// </summary>
        [DataMember]
        public ActivityModelType Type { get; set; }
    }
}
