/*
 * Response for a comment on a news item, carrying the comment, the news as UserNews, and the
 * commentator. The user id extractor has no case for this type, so it gathers only the acting
 * user's id.
 */
namespace Common.Core.Activities.Models
{
    using System.Runtime.Serialization;

    using Common.SharedObject;
    using Common.SharedObject.ENews;
    using Common.SharedObject.Conversations;

    [DataContract]
    public class CommentOnNewsResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public CommentOnNewsResponse(ActivityResponse parent)
            : base(parent)
        {
            // Overrides the Type copied from the parent, which the factory leaves at its default.
            Type = ActivityModelType.CommentOnNews;
        }
        #endregion

        #region Public Properties

        [DataMember]
        public LocalComment Comment { get; set; }

        [DataMember]
        public UserNews News { get; set; }

        [DataMember]
        public UserConversations Commentator { get; set; }

        #endregion
    }
}
