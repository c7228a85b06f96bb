/*
 * Stores a batch of trailers with a single AddTrailers call on the Mongo trailer collection.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.SharedObject.Cinemas;

namespace Common.Persisters
{
    public class TrailerPersister : Persister
    {
        #region Init

        public TrailerPersister(IEnumerable<Trailer> trailers)
        {
            // ToList builds a new list here, so items added to the caller's sequence later are not
            // stored. IsReady is true only when at least one trailer was given.
            _trailers = trailers.ToList();
        }

        #endregion Init

        #region Properties

        private readonly List<Trailer> _trailers;

        #endregion Properties

        #region Methods

        public override bool IsReady()
        {
            return _trailers.Any();
        }

        public override void Persist()
        {
            MongoContext.Instance.TrailerCollectionFactory.AddTrailers(_trailers);
        }

        #endregion Methods
    }
}
