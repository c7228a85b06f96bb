/*
 * Moves a user's movie-suggestion record into the to-compile state through the shared Mongo
 * context, but only when the store reports it is ready for that change; otherwise it does nothing.
 */
using Common.Datas;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class MoviesToSuggestCompileSetupper : IMoviesToSuggestCompileSetupper
    {
        public void Setup(string userid)
        {
            if (MongoContext.Instance.MoviesToSuggest.ReadyToSetupCompilableState(userid))
            {
                MongoContext.Instance.MoviesToSuggest.SetUpToCompile(userid);
            }
        }
    }
}
