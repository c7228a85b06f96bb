/*
 * Base builder. Subclasses call base.Buid first so TextIntro is set, then append to TextBuild;
 * Text is the digest built so far, used for intro choice and repeat checks.
 */
using Evrifen.Service.Utilities;

namespace Common.ENews
{
    public abstract class UserNewsSentenceFactory
    {
        protected string Text { get; set; }
        protected readonly UserNewsTracked News;
        /// <summary>
        /// Stays null until a subclass appends to it.
        /// </summary>
        public string TextBuild { get; set; }
        protected string TextIntro { get; set; }
        abstract protected bool IsRepeat();
        
        protected UserNewsSentenceFactory(UserNewsTracked news, string text)
        {
            News = news;
            Text = text;
        }

        public virtual void Buid()
        {
            SetTextIntro();
        }

        protected virtual void SetTextIntro()
        {
            // The first matching check wins. Example: Text containing "parle aussi de " gives "parle
            // également de", Text containing "parle de " gives "parle aussi de"; text containing
            // neither phrase gives "parle de".
            if (Text.Contains("parle aussi de "))
            {
                TextIntro = "parle également de";
            } else if (Text.Contains("parle de "))
            {
                TextIntro = "parle aussi de";
            }
            else
            {
                TextIntro = "parle de";
            }
        }
    }
}
