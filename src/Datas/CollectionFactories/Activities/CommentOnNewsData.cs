/*
 * Copies a base activity, sets Type to CommentOnNews and adds CommentId, NewsId and CommentatorId.
 * Unlike the movie subtypes, it does not declare IActivityMovie.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Datas.CollectionFactories.Activities
{ 
    [DataContract]
    public class CommentOnNewsData : ActivityData
    {
        public CommentOnNewsData(ActivityData parent) : base(parent)
        {
            Type = Core.Activities.Models.ActivityModelType.CommentOnNews;
        }

        [DataMember]
        public Guid CommentId { get; set; }
        [DataMember]
        public string NewsId { get; set; }
        [DataMember]
        public string CommentatorId { get; set; }
    }
}
