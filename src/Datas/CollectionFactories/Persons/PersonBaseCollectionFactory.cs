/*
 * Reads every document in the collection as raw BSON and turns each into a lightweight PersonBase
 * summary, keeping only the id, name, link, photo and three count fields. The query runs
 * synchronously by waiting on the async list. Each document is converted on its own, so one that
 * fails to convert is logged and left out without stopping the rest.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MongoDB.Driver;
using Common.SharedObject.PersonBases;
using Common.SharedObject.Persons;
using Evrifen.Teamcity.Loggers;
using NLog;


namespace Common.Datas.CollectionFactories.Persons
{
    public class PersonBaseCollectionFactory : CollectionFactory<Person>
    {
        /// <summary>
        /// Shared by all instances and used only to record documents that fail conversion.
        /// </summary>
        private static readonly IProviderLogger Logger = new TeamcityLogger(LogManager.GetCurrentClassLogger());

        public PersonBaseCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        public List<PersonBase> GetPersonsBase()
        {
            var persons = new List<PersonBase>();
            // Only the listed fields come back from the server, so any field read below must also
            // be included here or it will be missing.
            var projections = Builders<MongoDB.Bson.BsonDocument>.Projection
                                                               .Include("_id")
                                                               .Include("FullName")
                                                               .Include("Link")
                                                               .Include("Photo")
                                                               .Include("FilmographyCount")
                                                               .Include("PhotosCount")
                                                               .Include("VideosCount");

            // The empty BsonDocument filter matches every document, and Wait blocks the calling
            // thread until the whole list is loaded into memory.
            var persondocuments = Db.GetCollection<MongoDB.Bson.BsonDocument>(CollectionName).Find(new MongoDB.Bson.BsonDocument()).Project(projections).ToListAsync();
            persondocuments.Wait();
            persondocuments.Result.ForEach(item =>
            {
                try
                {
                    // Null name, photo and link become empty strings. Counts become 0 when the
                    // field is absent or null, so a document without VideosCount yields
                    // VideosCount 0. The three string fields are read without a Contains check, so
                    // a document lacking one throws and lands in the catch below.
                    var person = new PersonBase
                    {
                        Id = item["_id"].AsObjectId.ToString(),
                        FullName = item["FullName"].GetType() == typeof(MongoDB.Bson.BsonNull) ? string.Empty : item["FullName"].AsString,
                        Photo = item["Photo"].GetType() == typeof(MongoDB.Bson.BsonNull) ? string.Empty : item["Photo"].AsString,
                        Link = item["Link"].GetType() == typeof(MongoDB.Bson.BsonNull) ? string.Empty : item["Link"].AsString,
                        FilmsCount = !item.Contains("FilmographyCount") || item["FilmographyCount"].GetType() == typeof(MongoDB.Bson.BsonNull) ? 0 : item["FilmographyCount"].AsInt32,
                        PhotosCount = !item.Contains("PhotosCount") || item["PhotosCount"].GetType() == typeof(MongoDB.Bson.BsonNull) ? 0 : item["PhotosCount"].AsInt32,
                        VideosCount = !item.Contains("VideosCount") || item["VideosCount"].GetType() == typeof(MongoDB.Bson.BsonNull) ? 0 : item["VideosCount"].AsInt32
                    };
                    persons.Add(person);
                }
                catch (Exception ex)
                {
                    // The full exception text is logged and the document is skipped, so the
                    // returned list can be shorter than the collection.
                    Logger.Error(ex.ToString());
                }
            });

            return persons;
        }

    }
}
