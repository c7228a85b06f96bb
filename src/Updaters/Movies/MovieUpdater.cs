using Common.Datas;
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Movies
{
    public class MovieUpdater : IMovieUpdater
    {
        public void Update(Cinema cinema)
        {
            MongoContext.Instance.CinemaFactory.Update(cinema);
        }
    }
}
