/*
 * Response for a like on a news item, holding the like, the news as UserNews, and the liker. No
 * user id extractor case handles this type, so it gathers only the acting user's id.
 */
namespace Common.Core.Activities.Models
{
    using System.Runtime.Serialization;

    using Common.SharedObject;
    using Common.SharedObject.ENews;
    using Common.SharedObject.Conversations;

    [DataContract]
    public class LikeOnNewsResponse : ActivityResponse
    {
        #region Constructors and Destructors

        public LikeOnNewsResponse(ActivityResponse parent)
            : base(parent)
        {
            // Overrides the Type copied from the parent, which the factory leaves at its default.
            Type = ActivityModelType.LikeOnNews;
        }
        #endregion

        #region Public Properties

        [DataMember]
        public Like Like { get; set; }

        [DataMember]
        public UserNews News { get; set; }

        [DataMember]
        public UserConversations Liker { get; set; }

        #endregion
    }
}
