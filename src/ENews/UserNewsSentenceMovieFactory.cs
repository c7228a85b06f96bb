/*
 * Builds the sentence for a news item that mentions a liked movie and marks it at level 4; repeats
 * and movies with any other pattern produce no text.
 */
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;

namespace Common.ENews
{
    public class UserNewsSentenceMovieFactory : UserNewsSentenceFactory
    {
        private readonly MovieLiked _movieLiked;

        public UserNewsSentenceMovieFactory(UserNewsTracked news, MovieLiked model, string text) : base(news, text)
        {
            _movieLiked = model;
        }

        public override void Buid()
        {
            base.Buid();
            if (IsRepeat())
            {
                return;
            }
            // Pattern is a string compared with the enum's name, so only already seen and liked
            // movies are written.
            if (_movieLiked.Pattern != ElementLikedMovieType.AlreadySeenAndLiked.ToString())
            {
                return;
            }
            TextBuild += (Utility.IsNullOrEmpty(Text) ? "on " : "On ");
            TextBuild += $" {TextIntro} '{_movieLiked.Movie.Name}'. ";
            News.Mark(4);
        }

        protected override bool IsRepeat()
        {
            // Matches the exact movie name anywhere in the digest so far.
            return Text.Contains(_movieLiked.Movie.Name);
        }
    }
}
