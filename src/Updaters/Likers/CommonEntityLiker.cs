using Common.Containers;
using Common.Exceptions;
using Common.Providers.Users;
using Common.SharedObject;
using Common.Updaters.Notes;
using Unity;

namespace Common.Updaters.Likers
{
    /// <summary>
    /// Likes on an entity kept in CommonEntity.Likes, for the entities that record no activity (persons and
    /// series); the subclass finds and saves the entity.
    /// </summary>
    public abstract class CommonEntityLiker : IEntityLiker
    {
        private readonly IUserProvider _userProvider;
        private readonly IElementLikeBuilder _elementLikeBuilder;

        protected CommonEntityLiker()
        {
            var container = UnityContainerCommon.GetContainer();
            _userProvider = container.Resolve<IUserProvider>();
            _elementLikeBuilder = container.Resolve<IElementLikeBuilder>();
        }

        /// <summary>The entity of that id; throws when there is none.</summary>
        protected abstract CommonEntity GetEntity(string entityId);

        protected abstract void Update(CommonEntity entity);

        public void Like(string identifier, string entityId)
        {
            Action(identifier, entityId, true);
        }

        public void Dislike(string identifier, string entityId)
        {
            Action(identifier, entityId, false);
        }

        private void Action(string identifier, string entityId, bool toLike)
        {
            var entity = GetEntity(entityId);
            var user = _userProvider.GetUserByIdentifier(identifier);
            if (user == null) throw new UserNotExistException(identifier);

            _elementLikeBuilder.BuildLike(entity, user.Id, toLike);
            Update(entity);
        }
    }
}
