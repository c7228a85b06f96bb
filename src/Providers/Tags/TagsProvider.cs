/*
 * Pages through QuestionOnTagMovies entries, all of them or those outside a given tag list.
 */
using Common.Datas;
using Common.SharedObject.Questions;
using System.Collections.Generic;
using System.Linq;

namespace Common.Providers.Tags
{
    public class TagsProvider: ITagsProvider
    {
        public IEnumerable<QuestionOnTagMovies> GetTags(int start, int offset)
        {
            return MongoContext.Instance.QuestionTagMoviesCollectionFactory.GetItems(start, offset);
        }

        public IEnumerable<QuestionOnTagMovies> GetOtherTags(List<string> tags,int start, int offset)
        {
            // Excluded tags are lower-cased and matched exactly against Element, so an Element
            // holding upper-case letters is never excluded. With start 20 and offset 10, the query
            // yields the 21st to 30th remaining entries by Position.
            tags = tags.Select(a => a.ToLower()).ToList();
            return
                MongoContext.Instance.QuestionTagMoviesCollectionFactory.GetCollectionQuery()
                    .Where(a => !tags.Contains(a.Element))
                    .OrderBy(a => a.Position)
                    .Skip(start)
                    .Take(offset)
                    .ToList();
        }
    }
}
