using System;
using Common.Datas;
using Common.SharedObject.Cinemas;

namespace Common.Repository
{
    /// <summary>The movies of the Cinema collection, held in memory for the readers that scan them all.</summary>
    public class CinemaEntitiesCache : EntitiesCache<Cinema>
    {
        private static readonly Lazy<CinemaEntitiesCache> Lazy =
            new Lazy<CinemaEntitiesCache>(() => new CinemaEntitiesCache());

        public static CinemaEntitiesCache Instance => Lazy.Value;

        private CinemaEntitiesCache() : base(MongoContext.Instance.CinemaFactory.GetItems())
        {
        }
    }
}
