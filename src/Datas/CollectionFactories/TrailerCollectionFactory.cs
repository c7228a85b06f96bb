/*
 * Stores trailers in MongoDB and uses the video title as the key in practice. AddTrailers upserts
 * a batch: each trailer is inserted when no stored trailer has its title. Otherwise the trailer
 * takes the stored Id and replaces that document. GetTrailers pages through trailers, newest
 * first.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinemas;
using MongoDB.Driver;
using MoreLinq;

namespace Common.Datas.CollectionFactories
{
    public class TrailerCollectionFactory : CollectionFactory<Trailer>
    {
        public TrailerCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }

        public void AddTrailers(List<Trailer> trailers)
        {
            // Trailers with no Video are skipped, because the title lookup needs it. Each
            // remaining trailer costs one query.
            trailers.Where(a => a.Video != null).ForEach(trailer =>
            {
                var existingTrailer = GetCollectionQuery().SingleOrDefault(a => a.Video.Title == trailer.Video.Title);
                if (existingTrailer == null)
                {
                    Add(trailer);
                }
                else
                {
                    // The stored Id is copied first so that the replacement document keeps the
                    // existing Id instead of the incoming one.
                    trailer.Id = existingTrailer.Id;
                    Update(trailer);
                }
            });
        }

        public void Update(Trailer trailer)
        {
            var filter = Builders<Trailer>.Filter.Eq(s => s.Video.Title, trailer.Video.Title);
            Db.GetCollection<Trailer>(CollectionName).ReplaceOneAsync(filter, trailer).Wait();
        }
        public List<Trailer> GetTrailers(int start, int offset)
        {
            // Orders by Date, newest first, before paging. Offset is the number of trailers to
            // return.
            return GetCollectionQuery().OrderByDescending(a => a.Date).Skip(start).Take(offset).ToList();
        }
    }
}
