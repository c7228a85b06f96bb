/*
 * A person entry that adds its critics, a source site and an optional language; the two-argument
 * constructor chains to the parameterless one so Critics exists before source and language are
 * set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;



namespace Common.SharedObject.PersonBases
{
    [Serializable]
    [DataContract]
    public class Commentator : PersonBase
    {
        public Commentator()
        {
            Critics = new List<Critics.EntityCritics>();
        }

        public Commentator(string sourceSite, CommentLanguage language)
            : this()
        {
            SiteSource = sourceSite;
            Language = language;
        }



        [DataMember]
        public List<Critics.EntityCritics> Critics { get; set; }

        [DataMember]
        public string SiteSource { get; set; }

        /// <summary>
        /// Nullable, so an instance from the parameterless constructor has no language instead of
        /// the enum's default member.
        /// </summary>
        [DataMember]
        public CommentLanguage? Language { get; set; }
    }
}
