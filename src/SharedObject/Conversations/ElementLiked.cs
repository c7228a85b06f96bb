/*
 * A named rated element with an image; the degree check supports filtering, and ToString gives,
 * for name Drama and degree 4, "Drama-4".
 */
using System;
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversations
{
	[Serializable]
	[DataContract]
	public class ElementLiked : ElementBaseLiked, IElementLiked
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Image { get; set; }

		public bool HasThisDegree(int degree)
		{
			return Degree == degree;
		}

		public string GetName()
		{
			return Name;
		}

		public override string ToString()
		{
			return Name + "-" + Degree;
		}
	}
}
