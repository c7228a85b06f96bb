/*
 * Stores QuestionOnTagMovies documents, using Element as the key when adding, and blocks on each
 * async write. Every lookup loads the collection through AsEnumerable and then filters, sorts and
 * pages in memory. A stored Query survives re-adding the same Element and is changed only through
 * UpdateQuery.
 */
using System.Linq;
using System.Collections.Generic;
using MongoDB.Driver;
using MoreLinq;
using Common.SharedObject.Questions;

namespace Common.Datas.CollectionFactories.Questions
{
    public class QuestionsCollectionFactory : CollectionFactory<QuestionOnTagMovies>
    {
        public QuestionsCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        /// <summary>
        /// AsEnumerable makes the predicate run in memory over every stored question.
        /// </summary>
        private QuestionOnTagMovies GetItemById(string id)
        {
            return GetCollectionQuery().AsEnumerable()
                                        .SingleOrDefault(a => a.Id == id);
        }

        private QuestionOnTagMovies GetItemByName(string name)
        {
            return GetCollectionQuery().AsEnumerable()
                                        .SingleOrDefault(a => a.Element == name);
        }

        /// <summary>
        /// When a question with the same Element exists, its Id and Query are kept and all other
        /// fields are replaced. Either way, the question is read back by Id and returned.
        /// </summary>
        public QuestionOnTagMovies AddItem(QuestionOnTagMovies question)
        {
            var stored = GetItemByName(question.Element);
            if (stored != null)
            {
                question.Id = stored.Id;
                question.Query = stored.Query;
                Update(question);
            }
            else
            {
                Add(question);
            }

            return GetItemById(question.Id);
        }

        public void Update(QuestionOnTagMovies question)
        {
            var filter = Builders<QuestionOnTagMovies>.Filter.Eq(s => s.Id, question.Id);
            Db.GetCollection<QuestionOnTagMovies>(CollectionName).ReplaceOneAsync(filter, question).Wait();
        }

        public void Delete(string id)
        {
            Db.GetCollection<QuestionOnTagMovies>(CollectionName).DeleteOneAsync(Builders<QuestionOnTagMovies>.Filter.Eq(s => s.Id, id)).Wait();
        }

        /// <summary>
        /// Sorted by ascending Position before paging, so start 0 and offset 5 gives the five
        /// lowest positions.
        /// </summary>
        public List<QuestionOnTagMovies> GetItems(int start, int offset)
        {
            return GetCollectionQuery().AsEnumerable()
                                       .OrderBy(a => a.Position)
                                       .Skip(start)
                                       .Take(offset)
                                       .ToList();
        }

        public List<QuestionOnTagMovies> GetItemsWithoutQuery(int start, int offset)
        {
            // Sorting puts the most popular first, with ties broken by more samples. Paging counts
            // only questions whose Query is null or empty.
            return GetCollectionQuery().AsEnumerable()
                                       .OrderByDescending(a => a.Popularity)
                                       .ThenByDescending(a => a.Samples.Count)
                                       .Where(a => string.IsNullOrEmpty(a.Query))
                                       .Skip(start)
                                       .Take(offset)
                                       .ToList();
        }

        public List<QuestionOnTagMovies> GetItemsWithoutSamples(int start, int offset)
        {
            return GetItems(start, offset)
                   .Select(a => 
                   {
                       // Samples are cleared only on the returned objects and nothing is written
                       // back, so the stored samples stay as they are.
                       a.Samples = new List<SharedObject.Cinemas.Cinema>();
                       return a;
                   }).ToList();
        }

        public void UpdateQuery(string id, string query)
        {
            var stored = GetItemById(id);
            // An unknown id is ignored silently.
            if (stored == null)
            {
                return;
            }

            stored.Query = query;
            Update(stored);
        }

        public void UpdatePositionQueries(List<QuestionOnTagMovies> queries)
        {
            // Only Position is copied from each input onto its stored question. Inputs whose id is
            // not found are skipped.
            queries.AsParallel().ForEach(query =>
            {
                var stored = GetItemById(query.Id);
                if (stored == null)
                {
                    return;
                }
                stored.Position = query.Position;
                Update(stored);
            });
        }
    }
}
