/*
 * One commentator's verdict on a film, keyed by MovieLink. CriticsFromCommentsFactory counts its
 * Sentences, which start as an empty list, so they can be iterated without a null check.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Critics
{
	[System.Serializable]
	[DataContract]
	public class EntityCritics
	{
		public EntityCritics()
		{
			Sentences=new List<string>();
		}

		[DataMember]
		public string MovieLink { get; set; }
		[DataMember]
		public MovieOpinionEnum Opinion { get; set; }
		[DataMember]
		public List<string> Sentences { get; set; }
		[DataMember]
		public DateTime Date { get; set; }

		[DataMember]
		public double Note { get; set; }

		[DataMember]
		public double? NoteBase { get; set; }

		[DataMember]
		public string Comment { get; set; }
	}
}
