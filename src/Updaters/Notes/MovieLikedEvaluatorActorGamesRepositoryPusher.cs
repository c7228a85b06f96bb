using System;
using System.Linq;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public class MovieLikedEvaluatorActorGamesRepositoryPusher : MovieLikedEvaluatorRepositoryPusher
    {
        private readonly RoleLiked _roleLiked;

        public MovieLikedEvaluatorActorGamesRepositoryPusher(UserConversations user, IAddableToUserElements element, String movieUrl)
            : base(user, element, movieUrl)
        {
            _roleLiked = ElementToAdd as RoleLiked;
            if (_roleLiked == null)
            {
                throw new Exception("impossible to cast ElementToAdd to RoleLiked");
            }
        }

        /// <summary>
        /// Override and check is the role is present in Roles
        /// </summary>
        /// <returns>true, this element is already present in the UserConversation Movies Roles; otherwise false</returns>
        public override bool AreadyExist()
        {
            return null != Movie.Roles && Movie.Roles.Any(a => a.Actor.GetLink() == _roleLiked.Person.GetLink());
        }

        public override void Push()
        {
            if (Movie.Roles == null)
            {
                Movie.Roles = new System.Collections.Generic.List<RoleLiked>();
            }
            var role = Movie.Roles.SingleOrDefault(a => a.Actor.GetLink() == _roleLiked.Person.GetLink());
            if (role == null) //is not yet to Roles so retrieve him by Cinemas
            {
                var movie = MongoContext.Instance.CinemaFactory.GetCinemaByUrl(Movie.GetLink());
                if (movie == null)
                {
                    throw new Exception(string.Format("this movie '{0}' doesn't exist in data base. internal problem", Movie.GetLink()));
                }
                role = movie.GetRoles().SingleOrDefault(a => a.Person.GetLink() == _roleLiked.Person.GetLink());
                if (role == null)
                {
                    throw new Exception(string.Format("this role '{0}' doesn't exist in data base. internal problem", _roleLiked.Person.GetLink()));
                }
            }
            role.Degree = _roleLiked.Degree;
            role.Pattern = _roleLiked.Pattern;
            role.Comment = _roleLiked.Comment;
            
            if (Movie.Roles.All(a => a.Actor.GetLink() != _roleLiked.Person.GetLink()))
            {
                Movie.Roles.Add(role);            
            }
            
            Commit();
        }

        public override void Update()
        {
            throw new NotImplementedException();
        }

        public override void Remove()
        {
            throw new NotImplementedException();
        }
    }
}
