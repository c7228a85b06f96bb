using System;
using System.Linq;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.Users;
using Common.SharedObject;
using Common.Updaters.Notes;
using Unity;

namespace Common.Updaters.Comments
{
    /// <summary>
    /// Comments and replies on an entity kept in CommonEntity.Comments, for the entities that record no activity
    /// (persons and series); the subclass finds and saves the entity.
    /// </summary>
    public abstract class CommonEntityCommentHandler : IEntityCommentHandler
    {
        private readonly IElementCommentBuilder _elementCommentBuilder;
        private readonly ICommentFactory _commentFactory;
        private readonly IUserProvider _userProvider;

        protected CommonEntityCommentHandler()
        {
            var container = UnityContainerCommon.GetContainer();
            _elementCommentBuilder = container.Resolve<IElementCommentBuilder>();
            _commentFactory = container.Resolve<ICommentFactory>();
            _userProvider = container.Resolve<IUserProvider>();
        }

        /// <summary>The entity of that id; throws when there is none.</summary>
        protected abstract CommonEntity GetEntity(string entityId);

        protected abstract void Update(CommonEntity entity);

        public LocalComment AddComment(string identifier, string entityId, string comment)
        {
            var entity = GetEntity(entityId);
            var user = _userProvider.GetUserByIdentifier(identifier);
            if (user == null) throw new UserNotExistException(identifier);

            var localComment = _commentFactory.CreateComment(user.Id, comment);
            _elementCommentBuilder.AddComment(entity, localComment);
            Update(entity);
            return localComment;
        }

        public void Remove(Guid id, string entityId)
        {
            var entity = GetEntity(entityId);
            if (entity.Comments?.Any(a => a.Id == id) != true) return;

            _elementCommentBuilder.RemoveComment(entity, id);
            Update(entity);
        }

        public LocalComment AddCommentToComment(string entityId, Guid commentParentId, string commentator, string comment)
        {
            var entity = GetEntity(entityId);
            var commentOfParent = GetComment(entity, commentParentId);

            var commentToComment = _commentFactory.CreateComment(commentator, comment);
            _elementCommentBuilder.AddComment(commentOfParent, commentToComment);
            Update(entity);
            return commentToComment;
        }

        public void RemoveCommentFromComment(Guid commentId, Guid commentParentId, string entityId)
        {
            var entity = GetEntity(entityId);
            _elementCommentBuilder.RemoveComment(GetComment(entity, commentParentId), commentId);
            Update(entity);
        }

        private static LocalComment GetComment(CommonEntity entity, Guid commentId)
        {
            var comment = entity.Comments?.FirstOrDefault(a => a.Id == commentId);
            if (comment == null) throw new Exception($"comment with {commentId} does longer exist");
            return comment;
        }
    }
}
