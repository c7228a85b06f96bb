/*
 * Builds one page of tags from the tags provider, each wrapped as a question entry marked with the
 * user's own liking. The id must be non-empty and the user must exist, or it throws. When the
 * validator rejects the user's liked-tag data, it returns null instead of a list. Otherwise each
 * tag is matched by name to a liked element, which supplies its Degree and sets Selected, and then
 * every entry's samples are cut down by the sample formatter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Exceptions;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.Questions;
using Evrifen.Service.Utilities;

namespace Common.Core.Users.Tags
{
    public class UserEntityTagsBuilder : EntityTagsBuilder, IUserEntityTagsBuilder
    {
        public UserEntityTagsBuilder(NLog.ILogger logger) : base(logger)
        {
        }
        
        public List<UserQuestionOnTagMovies> GetTagsList(string userid, int start, int offset)
        {
            if (userid.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(userid));
            }

            UserConversations user = UserProvider.GetUserByIdentifier(userid);
            if (user == null)
            {
                throw new UserNotExistException(userid);
            }

            if (!Validator.Validate(user))
            {
                return null;
            }

            // Built once as a list so that each tag's lookup scans the same filtered elements.
            var elementLikeds = user.TagsLikedForMovies.Elements.Where(a => a != null).ToList();
            var tags = TagsProvider.GetTags(start, offset);
            List<UserQuestionOnTagMovies> userTags = new List<UserQuestionOnTagMovies>();

            foreach (var tag in tags)
            {                       
                var usertag = new UserQuestionOnTagMovies(tag);
                // The InvariantCulture comparison is case-sensitive, so "Drama" and "drama" do not
                // match. If names are duplicated, the first liked element wins.
                var elementLiked = elementLikeds.FirstOrDefault(a => a.Name.Equals(tag.Element, StringComparison.InvariantCulture));
                // Unmatched tags keep whatever Degree and Selected the UserQuestionOnTagMovies
                // constructor gave them.
                if (elementLiked != null)
                {
                    usertag.Degree = elementLiked.Degree;
                    usertag.Selected = true;
                }
                userTags.Add(usertag);
            }

            foreach (var userTag in userTags)
            {
                // Replaces each tag's samples with at most five formatted ones. A null sample
                // collection makes GetList throw ArgumentNullException.
                userTag.Samples = TagSamplesFormator.GetList(userTag.Samples);
            }

            return userTags;
        }
    }
}
