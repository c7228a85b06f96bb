using Common.Datas;
using Common.Exceptions;
using Common.SharedObject;
using Common.SharedObject.Persons;
using Common.Updaters.Comments;

namespace Common.Updaters.Persons
{
    public class PersonCommentHandler : CommonEntityCommentHandler
    {
        protected override CommonEntity GetEntity(string entityId)
        {
            return MongoContext.Instance.PersonFactory.GetItem(entityId) ?? throw new PersonNotExistException(entityId);
        }

        protected override void Update(CommonEntity entity)
        {
            MongoContext.Instance.PersonFactory.Update((Person)entity);
        }
    }
}
