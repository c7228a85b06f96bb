/*
 * Activity subtype for a reaction to a comment on a category note. It carries the reaction and its
 * user, the parent comment and its commentator, the movie, and the category note with its
 * CategoryNoterId. Type is set to ReactionOnCommentCategoryNote.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{ 
    [DataContract]
    public class ReactionOnCommentCategoryData : ActivityData, IActivityMovie
    {
        /// <summary>
        /// Instead of chaining to the base copy constructor, it runs the parameterless base
        /// constructor and repeats the same reflection copy here. The copy therefore covers the
        /// same properties, and Type is assigned afterwards so the copied value is replaced.
        /// </summary>
        public ReactionOnCommentCategoryData(ActivityData parent)
        {
            foreach (var prop in parent.GetType().GetProperties())
            {
                this.GetType().GetProperty(prop.Name)?.SetValue(this, prop.GetValue(parent, null), null);
            }

            Type = ActivityModelType.ReactionOnCommentCategoryNote;
        }

        [DataMember]
        public Guid ReactionId { get; set; }
        [DataMember]
        public string ReactionUserId { get; set; }
        [DataMember]
        public string MovieId { get; set; }
        [DataMember]
        public Guid CommentParentId { get; set; }
        [DataMember]
        public string CommentatorParentId { get; set; }
        [DataMember]
        public Guid CategoryNoteId { get; set; }
        [DataMember]
        public string CategoryNoterId { get; set; }
    }
}
