using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Contacts;
using Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser;

namespace Common.Updaters.Notes
{
    public abstract class UserPropagedMovieRepositoryPusher : RepositoryPusher
    {
        protected UserMoviePropaged LocalElement;
        protected UserPropagatedItemState State;

        protected UserPropagedMovieRepositoryPusher(UserConversations user, UserMoviePropaged element, UserPropagatedItemState state):
            base(user, element)
        {
            LocalElement = element;
            State = state;
        }

        public override void Push()
        {
            if (User.Contacts == null)
            {
                User.Contacts = new UserContactsSystem();
            }
        }
    }
}
