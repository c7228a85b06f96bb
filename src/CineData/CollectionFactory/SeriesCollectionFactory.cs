/*
 * Reads and writes Series documents in a Mongo collection: lookups by link or by case-insensitive
 * name, a season lookup by link, counting, and replacing a whole document by Id. The actor,
 * producer, director and creator getters reuse the name lookup and return null when no series
 * matches.
 */
using Common.Datas.CollectionFactories;
using Common.SharedObject.ESeries;
using Common.SharedObject.PersonBases;
using MongoDB.Driver;
using System.Collections.Generic;
using System.Linq;
using Evrifen.Service.Utilities;

namespace Common.CineData.CollectionFactory
{
    public class SeriesCollectionFactory : CollectionFactory<Series>
    {
        public SeriesCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        public Series GetSeriesByUrl(string link)
        {
            // Throws if several series share the link.
            return GetCollectionQuery().SingleOrDefault(a => a.Link == link);
        }

        public Series GetSeriesByName(string name)
        {
            return GetCollectionQuery().FirstOrDefault(a => !string.IsNullOrEmpty(a.Name) && a.Name.ToLower() == name.ToLower());
        }

        public Season GetSeasonByUrl(string linkSeason)
        {
            // Finds the series holding the season, then the season inside it; duplicate links at
            // either step make SingleOrDefault throw.
            var series = GetCollectionQuery().SingleOrDefault(a => a.Seasons.Any(b => b.Link == linkSeason));
            if (series == null)
                return null;
            return series.Seasons.SingleOrDefault(a => a.Link == linkSeason);
        }

        public int GetSeriesCount()
        {
            return GetCollectionQuery().Count();
        }

        public void Update(Series series)
        {
            var filter = Builders<Series>.Filter.Eq(s => s.Id, series.Id);
            // Blocks until the replace ends; an Id with no document writes nothing, as no upsert
            // is requested.
            Db
                .GetCollection<Series>(CollectionName).ReplaceOneAsync(filter, series).Wait();
        }

        public List<Actor> GetActors(string seriesName)
        {
            return GetSeriesByName(seriesName)?.Actors;
        }

        public List<Producer> GetProducers(string seriesName)
        {
            return GetSeriesByName(seriesName)?.Producers;
        }

        public List<Director> GetDirectors(string seriesName)
        {
            return GetSeriesByName(seriesName)?.Directors;
        }

        public List<Creator> GetCreators(string seriesName)
        {
            return GetSeriesByName(seriesName)?.Creators;
        }

        public List<Writer> GetWriters(string entity)
        {
            return null;
        }

        public IEnumerable<Series> GetSeriesWithMultiWordsName()
        {
            // "The Wire" splits into 2 parts and is kept, "Lost" into 1 and is dropped; a null
            // name compares as false and is dropped.
            return GetItems().Where(a => a.Name?.Split(' ').Count() > 1);
        }

        public Episode GetTestClass()
        {
            return new Episode { Link = "test1", Name = "test2" };
        }
    }
}
