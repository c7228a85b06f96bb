/*
 * Supplies the fixed five-step rating choices, as lists of ElementLiked built on each read and
 * ordered from 5 down to 1. One shared instance holds the five labels used by the advice list.
 * SetChoicesLabel can replace them and returns the instance for chaining.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Resources;
using Common.SharedObject.Conversations;
using Unity;
using Common.Containers;

namespace Common.Notes
{
    public class OptionsChoice
    {
        /// <summary>
        /// Default advice labels, ordered from the best choice (score 5) to the worst (score 1).
        /// </summary>
        public static readonly string[] LablChoices = new[] { "Monumentale", "Excellent", "Ça passe", "Mauvais", "Pourri" };

        private readonly IElementLikedEntityFactory _elementLikedFactory;
        private static OptionsChoice _instance;

        /// <summary>
        /// Each read builds a new list, so callers may change it freely; the label is the score as
        /// text, and every entry uses the star icon.
        /// </summary>
        public List<ElementLiked> NoteOptions
        {
            get
            {
                return
                    new List<ElementLiked>
                        {
                            _elementLikedFactory.Create("5", 5, ImagesResources.Star,
                                                        NoteOptionsChoiceType.Monumental.ToString()),
                            _elementLikedFactory.Create("4", 4, ImagesResources.Star,
                                                        NoteOptionsChoiceType.Excellent.ToString()),
                            _elementLikedFactory.Create("3", 3, ImagesResources.Star,
                                                        NoteOptionsChoiceType.ItGoes.ToString()),
                            _elementLikedFactory.Create("2", 2, ImagesResources.Star,
                                                        NoteOptionsChoiceType.Bad.ToString()),
                            _elementLikedFactory.Create("1", 1, ImagesResources.Star,
                                                        NoteOptionsChoiceType.Mediocre.ToString())
                        };
            }
        }

        /// <summary>
        /// Labels come from ChoicesLabel by position, so index 0 goes with score 5 and index 4 with
        /// score 1; each score has its own icon.
        /// </summary>
        public List<ElementLiked> AdviceOptions
        {
            get
            {
                return
                    new List<ElementLiked>
                        {
                            _elementLikedFactory.Create(ChoicesLabel[0], 5, ImagesResources.Award,
                                                        NoteOptionsChoiceType.Monumental.ToString()),
                            _elementLikedFactory.Create(ChoicesLabel[1], 4, ImagesResources.MedalGold,
                                                        NoteOptionsChoiceType.Excellent.ToString()),
                            _elementLikedFactory.Create(ChoicesLabel[2], 3, ImagesResources.Like,
                                                        NoteOptionsChoiceType.ItGoes.ToString()),
                            _elementLikedFactory.Create(ChoicesLabel[3], 2, ImagesResources.Dislike,
                                                        NoteOptionsChoiceType.Bad.ToString()),
                            _elementLikedFactory.Create(ChoicesLabel[4], 1, ImagesResources.ToThrowUp,
                                                        NoteOptionsChoiceType.Mediocre.ToString())
                        };
            }
        }

        /// <summary>
        /// Created on first read and kept for the life of the process, so labels set on it apply to
        /// every later caller.
        /// </summary>
        public static OptionsChoice Instance
        {
            get { return _instance ?? (_instance = new OptionsChoice()); }
        }

        private OptionsChoice()
        {
            _elementLikedFactory = new ElementLikedEntityFactory();
            // Called with no arguments, params passes an empty array, which falls back to
            // LablChoices.
            SetChoicesLabel();
        }

        private string[] ChoicesLabel { get; set; }

        /// <summary>
        /// Null or empty input restores the defaults, and any count other than five throws, because
        /// AdviceOptions reads indexes 0 to 4. For example, SetChoicesLabel("A","B","C","D","E")
        /// makes "A" the label for score 5.
        /// </summary>
        public OptionsChoice SetChoicesLabel(params string[] list)
        {
            if (list == null || !list.Any())
                list = LablChoices;

            if (list.Length != 5)
                throw new System.Exception("There must be 5 items");

            ChoicesLabel = list;
            return this;
        }
    }
}
