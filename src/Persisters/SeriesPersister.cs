/*
 * Saves one Series to the Mongo store, adding it when it has no id and updating it otherwise.
 */
using Common.Datas;
using Common.SharedObject.ESeries;
using Evrifen.Service.Utilities;

namespace Common.Persisters
{
    public class SeriesPersister : Persister
    {
        #region Init

        public SeriesPersister(Series series)
        {
            _series = series;
        }

        #endregion Init

        #region Properties

        private readonly Series _series;

        #endregion Properties

        #region Methods

        public override bool IsReady()
        {
            return _series != null;
        }

        /// <summary>
        /// Persist reads _series.Id directly, so it relies on a non-null series, which is what
        /// IsReady reports; call IsReady first.
        /// </summary>
        public override void Persist()
        {
            if (Utility.IsNullOrEmpty(_series.Id))
            {
                MongoContext.Instance.SeriesFactory.Add(_series);
                return;
            }

            MongoContext.Instance.SeriesFactory.Update(_series);
        }

        #endregion Methods
    }
}
