using System;
using Common.Datas;
using Common.SharedObject;
using Common.Updaters.Likers;

namespace Common.Updaters.Series
{
    public class SeriesLiker : CommonEntityLiker
    {
        protected override CommonEntity GetEntity(string entityId)
        {
            return MongoContext.Instance.SeriesFactory.GetItem(entityId) ?? throw new Exception($"series with {entityId} does longer exist");
        }

        protected override void Update(CommonEntity entity)
        {
            MongoContext.Instance.SeriesFactory.Update((SharedObject.ESeries.Series)entity);
        }
    }
}
