/*
 * Creates a base activity record with a new MongoDB ObjectId string as Id, the local current time
 * and the given user id, leaving Type at its default.
 */
using System;

namespace Common.Datas.CollectionFactories.Activities
{ 
    public class ActivityFactory : IActivityFactory
    {
        public ActivityData Create(string userid) => new ActivityData() 
        { 
            Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString(), 
            Date = DateTime.Now,
            UserId = userid
        };
    }
}
