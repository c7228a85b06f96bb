using Common.SharedObject.Conversations;

namespace Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser
{
    /// <summary>A movie that a member passes on to another member.</summary>
    public class UserMoviePropaged : IAddableToUserElements
    {
        public string UserId { get; set; }

        public string MovieUrl { get; set; }
    }
}
