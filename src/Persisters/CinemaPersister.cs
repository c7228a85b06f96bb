/*
 * Saves one cinema through the shared MongoContext instance. IsReady rejects a null cinema.
 * Persist inserts through CinemaFactory when Utility.IsNullOrEmpty finds the Id null or empty, and
 * updates it otherwise.
 */
using Common.Datas;
using Common.SharedObject.Cinemas;
using Evrifen.Service.Utilities;

namespace Common.Persisters
{
    public class CinemaPersister : Persister
    {
        private readonly Cinema _cinema;
        public CinemaPersister(Cinema cinema)
        {
            _cinema = cinema;
        }

        public override bool IsReady()
        {
            return _cinema != null;
        }

        public override void Persist()
        {
            PersistAllCinema();
        }

        private void PersistAllCinema()
        {
            // Persist relies on IsReady having returned true, because a null cinema makes this Id
            // check throw.
            if (Utility.IsNullOrEmpty(_cinema.Id))
            {
                MongoContext.Instance.CinemaFactory.Add(_cinema);
                return;
            }
            MongoContext.Instance.CinemaFactory.Update(_cinema);
        }
    }
}
