/*
 * Builds the sentence for a news item that mentions the first actor of a listed cinema and marks
 * the news at level 3; it writes nothing when the actor or film name is already in the text.
 */
using Common.SharedObject.Cinemas;
using Evrifen.Service.Utilities;

namespace Common.ENews
{
    public class UserNewsSentenceCinemaActorFactory : UserNewsSentenceFactory
    {
        private readonly Cinema _cinema;

        public UserNewsSentenceCinemaActorFactory(UserNewsTracked news, Cinema cinema, string text) : base(news,
            text)
        {
            _cinema = cinema;
        }

        public override void Buid()
        {
            base.Buid();
            if (IsRepeat())
            {
                return;
            }
            // Lower-case "on" when the digest is still empty, because the intro phrase is later
            // placed in front of it.
            TextBuild += (Utility.IsNullOrEmpty(Text) ? "on " : "On ");
            TextBuild += $" {TextIntro} '{_cinema.Actors[0].FullName}' qui a joué dans le film {_cinema.Name}. ";
            News.Mark(3);
        }

        protected override bool IsRepeat()
        {
            // Either name already present counts as a repeat.
            return Text.Contains(_cinema.Actors[0].FullName) || Text.Contains(_cinema.Name);
        }
    }
}
