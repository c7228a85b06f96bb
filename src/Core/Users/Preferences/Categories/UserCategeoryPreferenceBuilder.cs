/*
 * Sets how much a user likes a movie category. Matching is case-insensitive on the name, and the
 * entry is created through IElementLikedEntityFactory when it is missing.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Core.Users.Preferences.Categories
{
	public class UserCategeoryPreferenceBuilder : IUserPreferenceBuilder
	{
		private readonly IElementLikedEntityFactory _elementLikedEntityFactory;
		public UserCategeoryPreferenceBuilder()
		{
			_elementLikedEntityFactory = UnityContainerCommon.GetContainer().Resolve<IElementLikedEntityFactory>();
		}
		public void Build(UserConversations user, string categoryLabel, int degree)
		{
			// Created on first use, so the lookup below has a container to search.
			if(user.CategoriesLikedForMovies == null)
				user.CategoriesLikedForMovies = new ElementLikedEntities();

            // Matches by lowercased name, so "Drama" and "drama" update the same entry.
            var categorie = user.CategoriesLikedForMovies.Elements.FirstOrDefault(a => a.Name.ToLower().Equals(categoryLabel.ToLower()));

			if (categorie == null)
			{
				categorie = _elementLikedEntityFactory.Create(categoryLabel);
				user.CategoriesLikedForMovies.Elements.Add(categorie);
			}

			// Overwrites rather than adds: a second call with degree 2 leaves 2, and the timestamp
			// is local time.
			categorie.Degree = degree;
			categorie.UpdatedDate = DateTime.Now;

		}
	}
}
