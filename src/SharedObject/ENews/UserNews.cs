/*
 * Wraps a News item with per-user data: favorite movies, favorite actors, a provider logo and a
 * string form of the provider enum for serialization. The only public way to build one is from a
 * parent News, which is copied by reflection before the logo is derived from the copied Provider.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Common.SharedObject.ENews
{
    [DataContract]
    public class UserNews : News
    {
        private UserNews()
        {
            FavoritesMovies = new List<string>();
            FavoritesActors = new List<Suggestions.Movies.FavoritesActors.ActorWithMovieLiked>();
        }

        /// <summary>
        /// Each public property of parent is matched by name on this type and its value assigned,
        /// so list properties are shared with parent rather than duplicated. ProviderLogo is set
        /// after the loop, so it overrides any copied value.
        /// </summary>
        public UserNews(News parent) : this()
        {
            foreach (PropertyInfo info in parent.GetType().GetProperties())
            {
                var newInfo = GetType().GetProperty(info.Name);
                if (newInfo != null)
                    newInfo.SetValue(this, info.GetValue(parent, null), null);
            }

            ProviderLogo = Provider == NewsProviderType.Allocine ? Resources.ImagesResources.AllocineLogo : string.Empty;
        }



        [DataMember]
        public List<string> FavoritesMovies { get; set; }

        [DataMember]
        public List<Suggestions.Movies.FavoritesActors.ActorWithMovieLiked> FavoritesActors { get; set; }

        /// <summary>
        /// Serialized under the name ProviderString; the getter gives the enum member name and the
        /// setter parses it back, so a null or unknown name makes Enum.Parse throw.
        /// </summary>
        [DataMember(Name = "ProviderString")]
        public string ProviderString
        {
            get
            {
                return Enum.GetName(typeof(NewsProviderType), Provider);
            }
            set
            {
                Provider = (NewsProviderType)Enum.Parse(typeof(NewsProviderType), value);
            }
        }

        [DataMember]
        public string ProviderLogo { get; set; }
    }
}
