using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Unity;
using Unity.Resolution;
using Cinemas = Common.SharedObject.Cinemas;
using PersonBases = Common.SharedObject.PersonBases;

namespace Common.Updaters.Notes
{
    public class MovieEvaluatorActorGamesRepositoryPusher : MovieEvaluatorRepositoryPusher
    {
        private readonly RoleLiked _roleLiked;
                        
        public MovieEvaluatorActorGamesRepositoryPusher(UserConversations user, ElementBaseLiked element, Cinemas.Cinema cinema) : base(user, element, cinema)
        {
            _roleLiked = ElementLiked as RoleLiked;
            if (_roleLiked == null)
            {
                throw new Exception("impossible to cast ElementToAdd to RoleLiked");
            }

            ElementToEvaluate = GetItemToEvaluate();
            var commentables = ElementToEvaluate as ICommentables;
            if (commentables == null) return;
            LocalCommentProvider = UnityContainerCommon.GetContainer().Resolve<ILocalCommentProvider>(new ParameterOverride("commentables", commentables));
        }

        public override void Push()
        {
            var actor = GetActor();
            if (actor.EvaluateElement == null)
            {
                actor.EvaluateElement = new EvaluateElement();
            }

            if (actor.EvaluateElement.Items == null)
            {
                actor.EvaluateElement.Items = new List<EvaluateItem>();
            }

            var item = actor.EvaluateElement.Items.SingleOrDefault(a => a.Noter == User.Id);
            if (item == null)
            {
                actor.EvaluateElement.Items.Add(EvaluateItemFactory.Create(_roleLiked.Degree, User.Id, _roleLiked.Comment));
            }
            else
            {
                item.Note = _roleLiked.Degree;
            }
            
            Commit();
        }

        protected override sealed EvaluateItem GetItemToEvaluate()
        {
            return GetActor().EvaluateElement.Items.SingleOrDefault(a => a.Noter == User.Id);
        }
        
        private PersonBases.Actor GetActor()
        {
            var actor = Movie.Actors.SingleOrDefault(a => a.GetLink() == _roleLiked.Person.GetLink());
            if (actor == null)
            {
                throw new Exception(string.Format("this role '{0}' doesn't exist in data base. internal problem", _roleLiked.Person.GetLink()));
            }

            return actor;
        }
    }
}
