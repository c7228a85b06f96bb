/*
 * Returns a page of tag questions for a user, built on the inherited providers and helpers of
 * EntityTagsBuilder. The user is loaded and checked by the validator, then their tag names are
 * collected. Other tags are fetched from start with offset, and each question's samples are
 * reformatted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Conversations;
using Common.SharedObject.Questions;
using Common.Core.Users.Tags;
using Common.Exceptions;
using Evrifen.Service.Utilities;
using NLog;

namespace Common.Core.Users.Suggestions
{
    public class EntityTagsSuggestionBuilder : EntityTagsBuilder, IEntityTagsSuggestionBuilder
    {
        public EntityTagsSuggestionBuilder(ILogger logger) : base(logger)
        {
        }

        public List<QuestionOnTagMovies> GetTagsList(string userid, int start, int offset)
        {
            if (userid.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(userid));
            }

            var user = UserProvider.GetUserByIdentifier(userid);
            if (user == null)
            {
                throw new UserNotExistException(userid);
            }

            // A user who fails validation gets null, not an empty list, so callers must tell the
            // two apart.
            if (!Validator.Validate(user))
            {
                return null;
            }

            var tagNames = GetTagNames(user);

            var list = TagsProvider
                .GetOtherTags(tagNames, start, offset)
                .ToList();

            foreach (var question in list)
            {
                // Each question's Samples list is replaced by the formatter's output before the
                // list is returned.
                question.Samples = TagSamplesFormator.GetList(question.Samples);
            }

            return list;
        }
    }
}
