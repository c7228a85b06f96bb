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
        private readonly MovieItemLiked _movieItemLiked;
                                    
        public MovieEvaluatorItemRepositoryPusher(UserConversations user, ElementBaseLiked element, Cinemas.Cinema cinema) : base(user, element, cinema)
        {
            _movieItemLiked = ElementLiked as MovieItemLiked;

            ElementToEvaluate = GetItemToEvaluate();
            var commentables = ElementToEvaluate as ICommentables;
            if (commentables == null) return;
            LocalCommentProvider = UnityContainerCommon.GetContainer().Resolve<ILocalCommentProvider>(new ParameterOverride("commentables", commentables));
        }

        public override void Push()
        {            
            var evaluateElement = Movie.LocalCritics.EvaluateElements.SingleOrDefault(a => a.Type == _movieItemLiked.Type);
            if (evaluateElement == null)
            {
                evaluateElement = new EvaluateElement
                {
                    Type = _movieItemLiked.Type,
                };
                Movie.LocalCritics.EvaluateElements.Add(evaluateElement);
            }
            if (!evaluateElement.Items.Any() || evaluateElement.Items.All(a => a.Noter != User.Id))
            {
                evaluateElement.Items.Add(EvaluateItemFactory.Create(_movieItemLiked.Degree, User.Id, _movieItemLiked.Comment));
            }
            else
            {
                var item = evaluateElement.Items.SingleOrDefault(a => a.Noter == User.Id);
                if (item != null)
                {
                    item.Note = _movieItemLiked.Degree;
                    item.Comment = _movieItemLiked.Comment;
                    item.Noter = User.Id;
                }
            }
            
            Commit();
        }

        protected override sealed EvaluateItem GetItemToEvaluate()
        {
            var evaluate = Movie.LocalCritics.EvaluateElements.SingleOrDefault(a => a.Type == _movieItemLiked.Type);
            if (evaluate == null)
            {
                return null;
            }
            return evaluate.Items.SingleOrDefault(a => a.Noter == User.Id);
        }
    }
}
