using System;
using System.Linq;
using Common.Containers;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Unity;
using Unity.Resolution;
using Cinemas = Common.SharedObject.Cinemas;

namespace Common.Updaters.Notes
{
    public class MovieEvaluatorItemRepositoryPusher : MovieEvaluatorRepositoryPusher
    {
        private readonly MovieItemLiked _localModel;
                                    
        public MovieEvaluatorItemRepositoryPusher(UserConversations user, ElementBaseLiked element, Cinemas.Cinema cinema) : base(user, element, cinema)
        {
            _localModel = ElementLiked as MovieItemLiked;

            ElementToEvaluate = GetItemToEvaluate();
            var commentables = ElementToEvaluate as ICommentables;
            if (commentables == null) return;
            LocalCommentProvider = UnityContainerCommon.GetContainer().Resolve<ILocalCommentProvider>(new ParameterOverride("commentables", commentables));
        }

        public override void Push()
        {            
            var ed = Movie.LocalCritics.EvaluateElements.SingleOrDefault(a => a.Type == _localModel.Type);
            if (ed == null)
            {
                ed = new EvaluateElement
                {
                    Type = _localModel.Type,
                };
                Movie.LocalCritics.EvaluateElements.Add(ed);
            }
            if (!ed.Items.Any() || ed.Items.All(a => a.Noter != User.Id))
            {
                ed.Items.Add(EvaluateItemFactory.Create(_localModel.Degree, User.Id, _localModel.Comment));
            }
            else
            {
                var item = ed.Items.SingleOrDefault(a => a.Noter == User.Id);
                if (item != null)
                {
                    item.Note = _localModel.Degree;
                    item.Comment = _localModel.Comment;
                    item.Noter = User.Id;
                }
            }
            
            Commit();
        }

        protected override sealed EvaluateItem GetItemToEvaluate()
        {
            var evaluate = Movie.LocalCritics.EvaluateElements.SingleOrDefault(a => a.Type == _localModel.Type);
            if (evaluate == null)
            {
                return null;
            }
            return evaluate.Items.SingleOrDefault(a => a.Noter == User.Id);
        }
    }
}
