/*
 * Keeps one suggestion record per user, found by UserId. Update replaces by Id and inserts instead
 * when the Id is empty. AddMovies, SetUpToCompile and ReadyToSetupCompilableState look a user up
 * by UserId; the last two create a bare record when none exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using Evrifen.Service.Utilities;
using MongoDB.Driver;
using MongoDB.Driver.Linq;

namespace Common.Datas.CollectionFactories
{
    public class MoviesToSuggestCollectionFactory : CollectionFactory<MoviesToSuggest>
    {
        public MoviesToSuggestCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        /// <summary>
        /// Skip and Take run without ordering, so pages follow the server's natural document order.
        /// </summary>
        public List<MoviesToSuggest> GetMovies(int start, int offset)
        {
            return GetCollectionQuery().Skip(start).Take(offset).ToList();
        }

        public MoviesToSuggest GetMoviesToSuggest(string userid)
        {
            return GetCollectionQuery().SingleOrDefault(a => a.UserId == userid);
        }

        /// <summary>
        /// Upserts by UserId: reusing the stored Id makes Update replace rather than insert.
        /// </summary>
        public void AddMovies(List<MoviesToSuggest> list)
        {
            list.ForEach(suggestion =>
            {
                var stored = GetCollectionQuery().SingleOrDefault(a => a.UserId == suggestion.UserId);
                if (stored == null)
                    Add(suggestion);
                else
                {
                    suggestion.Id = stored.Id;
                    Update(suggestion);
                }
            });
        }

        /// <summary>
        /// A null suggestion is ignored; one with an empty Id is inserted rather than replaced.
        /// </summary>
        public void Update(MoviesToSuggest suggestion)
        {
            if (suggestion == null) return;
            if (Utility.IsNullOrEmpty(suggestion.Id))
            {
                Add(suggestion);
                return;
            }
            var filter = Builders<MoviesToSuggest>.Filter.Eq(s => s.Id, suggestion.Id);
            Db.GetCollection<MoviesToSuggest>(CollectionName).ReplaceOneAsync(filter, suggestion).Wait();
        }

        public void SetUpToCompile(string userid)
        {
            var suggestions = GetCollectionQuery().SingleOrDefault(a => a.UserId == userid);
            if (suggestions != null)
            {
                suggestions.ToCompile = true;
                Update(suggestions);
            }
            else AddNewMovie(userid);
        }

        /// <summary>
        /// A missing user gets a new record and false; otherwise true only when exactly 12 items
        /// are suggested, so 11 or 13 give false.
        /// </summary>
        public bool ReadyToSetupCompilableState(string userid)
        {
            var suggestions = GetCollectionQuery().SingleOrDefault(a => a.UserId == userid);
            if (suggestions == null) { AddNewMovie(userid); return false; }
            return suggestions.Items.Count(a => a.Suggested) == 12;
        }

        /// <summary>
        /// Only UserId and the local creation time are set; every other field keeps its default.
        /// </summary>
        public void AddNewMovie(string userid)
        {
            Add(new MoviesToSuggest { UserId = userid, CreationDate = DateTime.Now });
        }
    }
}
