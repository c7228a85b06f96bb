/*
 * Activity subtype for a comment on a role note. It copies a base record, sets Type to
 * CommentOnRoleNote and stores the comment, commentator, movie and role-note author ids. The role
 * note's Guid is held in a property named RoleNote.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{ 
    [DataContract]
    public class CommentOnRoleNoteData : ActivityData, IActivityMovie
    {
        public CommentOnRoleNoteData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CommentOnRoleNote;
        }

        [DataMember]
        public Guid CommentId { get; set; }
        [DataMember]
        public string CommentatorId { get; set; }
        [DataMember]
        public string MovieId { get; set; }
        [DataMember]
        public Guid RoleNote { get; set; }
        [DataMember]
        public string RoleNoterId { get; set; }
    }
}
