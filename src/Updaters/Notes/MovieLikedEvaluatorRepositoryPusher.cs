using System;
using System.Linq;
using Common.Containers;
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Unity;
using Unity.Resolution;

namespace Common.Updaters.Notes
{    
    public abstract class MovieLikedEvaluatorRepositoryPusher : RepositoryPusher, IEntityNoteActionor
    {        
        
        protected MovieLiked Movie { get; }

        protected readonly IElementLikeBuilder ElementLikeBuilder;
        protected readonly IElementCommentBuilder ElementCommentBuilder;

        private readonly ILocalCommentProvider _localCommentProvider;
        
        protected MovieLikedEvaluatorRepositoryPusher(UserConversations user, IAddableToUserElements element, String movieUrl)
            : base(user, element)
        {            
            if (User.Movies == null)
            {
                throw new Exception("User.Movies is null");
            }            
            Movie = User.Movies.Elements.SingleOrDefault(a => a.GetLink() == movieUrl);
            
            if (Movie == null)
            {
                throw new Exception(string.Format("{0} is not exist from user's movie list", movieUrl));
            }

            ElementLikeBuilder = UnityContainerCommon.GetContainer().Resolve<IElementLikeBuilder>();
            ElementCommentBuilder = UnityContainerCommon.GetContainer().Resolve<IElementCommentBuilder>();
            
            var commentables = (ICommentables)ElementToAdd;
            if (commentables == null) return;
            _localCommentProvider = UnityContainerCommon.GetContainer().Resolve<ILocalCommentProvider>(new ParameterOverride("commentables", commentables));

        }

        #region interface implementation
        public void AddDescription(string description)
        {
            var elementBase = ElementToAdd as ElementBaseLiked;
            if (elementBase == null)
            {
                throw new InvalidCastException("ElementToAdd");
            }
            elementBase.Comment = description;
            elementBase.Date = DateTime.Now;

            Commit();
        }

        public void Like(string liker, bool toLike)
        {
            ElementLikeBuilder.BuildLike(ElementToAdd as ElementBaseLiked, liker, toLike);
            Commit();
        }

        public void AddComment(LocalComment localComment)
        {
            ElementCommentBuilder.AddComment(ElementToAdd as ElementBaseLiked, localComment);
            Commit();
        }

        public void RemoveComment(Guid commentId)
        {
            ElementCommentBuilder.RemoveComment(ElementToAdd as ElementBaseLiked, commentId);
            Commit();
        }

        public void LikeComment(Guid commentId, string liker, bool toLike)
        {
            ElementLikeBuilder.BuildLike(_localCommentProvider.GetComment(commentId), liker, toLike);
            Commit();
        }

        public void AddCommentToComment(Guid commentId, LocalComment localComment)
        {
            ElementCommentBuilder.AddComment(_localCommentProvider.GetComment(commentId), localComment);
            Commit();
        }

        public void RemoveCommentFromComment(Guid commentParentId, Guid commentId)
        {
            ElementCommentBuilder.RemoveComment(_localCommentProvider.GetComment(commentParentId), commentId);
            Commit();
        }

        #endregion
    }
}
