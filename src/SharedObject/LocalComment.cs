/*
 * A comment that can itself be liked and answered, since its Comments list holds further
 * LocalComment replies nested to any depth.
 */
using System;
using System.Collections.Generic;
using Common.Updaters.Notes;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class LocalComment : ILikeables, ICommentables
    {
        /// <summary>
        /// Only the lists start filled; Id, Comment, Commentator and Date are left for the creator
        /// to set.
        /// </summary>
        public LocalComment()
        {
            Comments = new List<LocalComment>();
            Likes = new List<Like>();
        }
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public string Comment { get; set; }
        [DataMember]
        public string Commentator { get; set; }
        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public List<LocalComment> Comments { get; set; }
        [DataMember]
        public List<Like> Likes { get; set; }
    }
}
