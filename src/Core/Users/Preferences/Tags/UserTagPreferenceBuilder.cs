/*
 * Sets how much a user likes a movie tag. The label, passed in the parameter named categoryLabel,
 * is matched case-insensitively.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Core.Users.Preferences.Tags
{
	public class UserTagPreferenceBuilder : IUserPreferenceBuilder
	{
		private readonly IElementLikedEntityFactory _elementLikedEntityFactory;
		public UserTagPreferenceBuilder()
		{
			_elementLikedEntityFactory = UnityContainerCommon.GetContainer().Resolve<IElementLikedEntityFactory>();

		}
		public void Build(UserConversations user, string categoryLabel, int degree)
		{
			if (user.TagsLikedForMovies==null)
				user.TagsLikedForMovies = new ElementLikedEntities();

            // An existing tag is reused, so repeated calls never create duplicate entries for one
            // label.
            var tag = user.TagsLikedForMovies.Elements.FirstOrDefault(a=>a.Name.ToLower().Equals(categoryLabel.ToLower()));
			if (tag == null)
			{
				tag = _elementLikedEntityFactory.Create(categoryLabel);
				user.TagsLikedForMovies.Elements.Add(tag);
			}

			// The degree replaces any earlier value, and UpdatedDate records the local time of
			// this call.
			tag.Degree = degree;
			tag.UpdatedDate = DateTime.Now;
		}


	}
}
