/*
 * A user's named rated elements, with helpers that list names by degree and decide whether to ask
 * the user about them again, driven by the inherited last asked element and update date.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversations
{
	[DataContract]
	public class ElementLikedEntities : ElementsSystemLikedBase, IElementsSystemLiked, IRelaunchableElement
	{
		public ElementLikedEntities()
		{
			Elements = new List<ElementLiked>();
		}

		public ElementLikedEntities(UserConversations parent) : this()
		{
			Parent = parent;
		}

		[IgnoreDataMember]
		public UserConversations Parent { get; set; }

		[DataMember]
		public List<ElementLiked> Elements { get; set; }

		[DataMember]
		public int IterationRevival { get; set; }

		public bool AreadyAsked()
		{
			return !string.IsNullOrEmpty(LastAskedElement);
		}

		public bool CanAskIt()
		{
			// A last asked element of "end" marks asking as finished, so it counts as already
			// asked but no longer askable.
			return !string.IsNullOrEmpty(LastAskedElement) && LastAskedElement != "end";
		}

		public bool ToRePushAsk()
		{
			// An unset update date never triggers a re-ask; otherwise Days counts whole days and
			// must exceed 3, so at least four full days must pass.
			if (UpdateDate != System.DateTime.MinValue)
			{
				System.TimeSpan difference = System.DateTime.Now - UpdateDate;

				if (difference.Days > 3)
				{
					return CanAskIt();
				}
			}
			return false;
		}

		public List<string> GetElements(int degree, List<string> tagsToRemoves = null)
		{
			IEnumerable<ElementLiked> elementsOfDegree = Elements.Where(a => a.HasThisDegree(degree));

			if (tagsToRemoves == null)
			{
				return elementsOfDegree.Select(a => a.Name).ToList();
			}

			// Names listed in tagsToRemoves are excluded; a null list keeps every name of that
			// degree.
			return elementsOfDegree.Where(a => tagsToRemoves.All(b => b != a.Name)).Select(a => a.Name).ToList();
		}

		public List<string> GetElements(List<int> degrees)
		{
			// A name is kept when its degree matches any degree in the list.
			return Elements.Where(a => degrees.Any(a.HasThisDegree)).Select(a => a.Name).ToList();
		}

		public bool HasElements(int? degree = null)
		{
			if (degree == null)
			{
				return Elements != null && Elements.Any();
			}

			return Elements.Any(a => a.HasThisDegree(degree.Value));
		}
	}
}
