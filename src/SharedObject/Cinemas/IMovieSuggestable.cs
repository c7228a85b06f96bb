/*
 * Movie facts a suggester can query: name, link, categories, tags, photo and projection checks, a
 * note threshold and actor presence.
 */
using System.Collections.Generic;

namespace Common.SharedObject.Cinemas
{
	public interface IMovieSuggestable
	{
		string Name { get; }
		string Link { get; }
		List<string> GetCategories();
		List<string> GetTags();
		bool HasPromotionalPhoto();
		bool AreadyProjected();
		bool HasMinSpectatorNote(int note);
		bool HasActor(string link);
	}
}
