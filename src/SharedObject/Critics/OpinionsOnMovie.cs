/*
 * A summary of one opinion type, with a percentage and one item per distinct sentence. Each item
 * counts how many times that sentence was given.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Critics
{
	[System.Serializable]
	[DataContract]
	public class OpinionsOnMovie
	{
		public OpinionsOnMovie()
		{
				// Items starts empty so the factory can add to it at once.
				Items=new List<OpinionsOnMovieItem>();
		}

		[DataMember]
		public MovieOpinionEnum Type { get; set; }

		[DataMember]
		public double Poucentage { get; set; }

		[DataMember]
		public List<OpinionsOnMovieItem> Items { get; set; }
	}

	[System.Serializable]
	[DataContract]
	public class OpinionsOnMovieItem
	{
		[DataMember]
		public int NumberOfPerson { get; set; }

		[DataMember]
		public string Sentence { get; set; }
	}


}
