using System;
using Common.Containers;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Unity;
using Cinemas = Common.SharedObject.Cinemas;

namespace Common.Updaters.Notes
{
    public abstract class MovieEvaluatorRepositoryPusher : IEntityNoteActionor
    {
        protected EvaluateItem ElementToEvaluate;
        protected Cinemas.Cinema Movie { get; }
        protected UserConversations User { get; }
        protected readonly IEvaluateItemFactory EvaluateItemFactory;

        protected readonly IElementLikeBuilder ElementLikeBuilder;
        protected readonly IElementCommentBuilder ElementCommentBuilder;

        protected ElementBaseLiked ElementLiked { get; }
                                        
        protected ILocalCommentProvider LocalCommentProvider;
        
        #region ctr

        private MovieEvaluatorRepositoryPusher()
        {
            ElementLikeBuilder = UnityContainerCommon.GetContainer().Resolve<IElementLikeBuilder>();
            ElementCommentBuilder = UnityContainerCommon.GetContainer().Resolve<IElementCommentBuilder>();
            EvaluateItemFactory = UnityContainerCommon.GetContainer().Resolve<IEvaluateItemFactory>();
        }
        
        
        protected MovieEvaluatorRepositoryPusher(UserConversations user, ElementBaseLiked element, Cinemas.Cinema movie) : this()
        {
            User = user;
            Movie = movie;
            ElementLiked = element;

            if (Movie.LocalCritics == null)
            {
                Movie.LocalCritics = new EvaluatePack();
            }
        }

        #endregion

        #region abstract methods

        public abstract void Push();

        protected abstract EvaluateItem GetItemToEvaluate();

        #endregion

        #region protected methods

        protected void Commit()
        {
            MongoContext.Instance.CinemaFactory.Update(Movie);
        }

        #endregion

        #region interface implementation
        public void AddDescription(string description)
        {
            if (ElementToEvaluate == null)
            {
                throw new InvalidCastException("ElementToEvaluate");
            }
            ElementToEvaluate.Comment = description;
            ElementToEvaluate.Date = DateTime.Now;

            Commit();
        }

        public void Like(string liker, bool toLike)
        {
            ElementLikeBuilder.BuildLike(ElementToEvaluate, liker, toLike);
            Commit();
        }

        public void AddComment(LocalComment localComment)
        {
            ElementCommentBuilder.AddComment(ElementToEvaluate, localComment);
            Commit();
        }

        public void RemoveComment(Guid commentId)
        {
            ElementCommentBuilder.RemoveComment(ElementToEvaluate, commentId);
            Commit();
        }

        public void LikeComment(Guid commentId, string liker, bool toLike)
        {
            ElementLikeBuilder.BuildLike(LocalCommentProvider.GetComment(commentId), liker, toLike);
            Commit();
        }

        public void AddCommentToComment(Guid commentId, LocalComment localComment)
        {
            ElementCommentBuilder.AddComment(LocalCommentProvider.GetComment(commentId), localComment);
            Commit();
        }

        public void RemoveCommentFromComment(Guid commentParentId, Guid commentId)
        {
            ElementCommentBuilder.RemoveComment(LocalCommentProvider.GetComment(commentParentId), commentId);
            Commit();
        }

        #endregion
    }
}
