/*
 * Finds which known people are named in a piece of text by testing each cached full name against
 * it as a whole-word, case-insensitive regex. Construct it with the text, then call Find, which
 * fills Persons and returns the same instance for chaining. Empty and numeric names are skipped.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Common.Repository;
using Common.SharedObject.PersonBases;
using Evrifen.Service.Utilities;
using MoreLinq;

namespace Common.Datas.CollectionFactories.Persons
{
    public class PersonFinderFromText
    {
        private readonly string _text;
        public List<PersonBase> Persons { get; }

        private PersonFinderFromText()
        {
            Persons = new List<PersonBase>();
        }

        public PersonFinderFromText(string text):this()
        {
            _text = text;
        }

        public PersonFinderFromText Find()
        {
            PersonBaseEntitiesCache.Instance
                                   .Where(a => !string.IsNullOrEmpty(a.FullName) && !a.FullName.IsNumeric())
                                   .ForEach(person =>
            {
                // The lookarounds forbid a word character right before or after the escaped name,
                // so "Ann" does not match inside "Anna".
                if (Regex.IsMatch(_text, string.Format(@"(?<!\w){0}(?!\w)", Regex.Escape(person.FullName)), RegexOptions.IgnoreCase))
                {
                    Persons.Add(person);
                }
            });

            return this;
        }
    }
}
