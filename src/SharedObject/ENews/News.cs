/*
 * Holds one news item with its link, title, text, images, linked persons and films, social links,
 * comments and likes, serialized by data contract. The parameterless constructor creates the
 * image, person, film, Instagram and Twitter lists, while Facebook, Comments and Likes stay null
 * until assigned. IsValidated decides whether an item is complete, and GetImage returns the first
 * image or a fixed placeholder image when there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;
using Common.Updaters.Notes;

namespace Common.SharedObject.ENews
{
    

    [DataContract]
    public class News : Data, IRssParserModel, ILikeables, ICommentables
    {
        public News()
        {
            Images = new List<string>();
            Persons = new List<PersonBase>();
            Series = new List<FilmBase>();
            Movies = new List<FilmBase>();
            Instagrams = new List<string>();
            Twitters = new List<string>();
        }
        
        [DataMember]
        public NewsType Type { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Content { get; set; }

        [DataMember]
        public string DisqusLink { get; set; }

        [DataMember]
        public List<string> Images { get; set; }

        [DataMember]
        public List<PersonBase> Persons { get; set; }

        [DataMember]
        public List<FilmBase> Series { get; set; }

        [DataMember]
        public List<FilmBase> Movies { get; set; }

        [DataMember]
        public NewsProviderType Provider { get; set; }

        [DataMember]
        public List<string> Instagrams { get; set; }

        [DataMember]
        public List<string> Twitters { get; set; }

        [DataMember]
        public List<string> Facebook { get; set; }

        [DataMember]
        public List<LocalComment> Comments { get; set; }

        [DataMember]
        public List<Like> Likes { get; set; }

        /// <summary>
        /// Chains to the parameterless constructor first, then assigns the given lists as they are,
        /// so a null images or persons argument leaves that property null.
        /// </summary>
        public News(string link, string title, string content, List<string> images, DateTime date, List<PersonBase> persons) : this()
        {
            Link = link;
            Title = title;
            Images = images;
            Date = date;
            Content = content;
            Persons = persons;
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first failing test, so a null Images list gives false
        /// instead of throwing, and an empty image list also fails.
        /// </summary>
        public bool IsValidated()
        {
            return !string.IsNullOrEmpty(Link) && !string.IsNullOrEmpty(Title) && !string.IsNullOrEmpty(Content) && Images != null && Images.Any();
        }

        public override string GetImage()
        {
            if (Images == null || !Images.Any())
            {
                return "http://bot.service.example/Images/no-photo.png";
            }

            return Images.FirstOrDefault();
        }

        public override string GetLink()
        {
            return Link;
        }
    }
}
