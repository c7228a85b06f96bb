/*
 * Builds the theme sentence for a news item matching a liked tag and marks it at level 2. It picks
 * its own "évoque" intro family, so tag wording is chosen independently of the "parle" wording
 * used by movie and actor sentences.
 */
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;

namespace Common.ENews
{
    public class UserNewsSentenceTagFactory : UserNewsSentenceFactory
    {
        private ElementLiked _tag;
        public UserNewsSentenceTagFactory(UserNewsTracked news, ElementLiked element, string text) : base(news, text)
        {
            _tag = element;
        }

        public override void Buid()
        {
            base.Buid();
            if (IsRepeat())
            {
                return;
            }
            TextBuild += (Utility.IsNullOrEmpty(Text) ? "on " : "On ");
            TextBuild += $" {TextIntro} le thème de '{_tag.Name}' (un de vos thèmes favoris). ";
            News.Mark(2);
        }

        /// <summary>
        /// Example: Text already holding " évoque aussi" gives " évoque également", Text holding "
        /// évoque " gives " évoque aussi"; text without either gives " évoque ".
        /// </summary>
        protected override void SetTextIntro()
        {
            if (Text.Contains(" évoque aussi"))
            {
                TextIntro = " évoque également";
            } else if (Text.Contains(" évoque "))
            {
                TextIntro = " évoque aussi";
            }
            else
            {
                TextIntro = " évoque ";
            }
        }

        protected override bool IsRepeat()
        {
            // A tag name already present anywhere in the text, even inside a movie title, counts
            // as a repeat.
            return Text.Contains(_tag.Name);
        }
    }
}
