using System;
using System.Linq;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public class RepositoryUserMoviesPusher : RepositoryPusher
    {
        private readonly MovieLiked _movieLiked;

        public RepositoryUserMoviesPusher(UserConversations user, MovieLiked movieLiked)
            : base(user, movieLiked)
        {
            _movieLiked = movieLiked;
        }

        #region overrided methods

        public override void Push()
        {
            if (User.Movies.Elements.All(a => a.GetLink() != _movieLiked.GetLink() || a.Pattern != _movieLiked.Pattern))
            {
                User.Movies.Elements.Add(_movieLiked);
                Commit();
            }
        }

        public override void Update()
        {
            throw new NotImplementedException();
        }

        public override bool AreadyExist()
        {
            return User.Movies.Elements.Any(a => a.GetLink() == _movieLiked.GetLink() && a.Pattern == _movieLiked.Pattern);
        }

        public override void Remove()
        {
            User.Movies.RemoveElement(_movieLiked);
            Commit();
        }

        #endregion
    }
}
