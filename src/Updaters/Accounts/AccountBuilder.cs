/*
 * Saves a new member through MongoContext's user collection. It throws for a null member and for
 * one whose id is already set, since a set id marks a member that already exists.
 */
using System;
using Common.Datas;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;

namespace Common.Updaters.Accounts
{
    public class AccountBuilder : IAccountBuilder
    {
        public void CreateAccount(UserConversations user)
        {
            if(user==null)
                throw new ArgumentNullException(nameof(user));


            if(!user.Id.IsNullOrEmpty())
                throw  new Exception("user's id must be null before creating");

            MongoContext.Instance.UserConversationFactory.Add(user);
        }
    }
}
