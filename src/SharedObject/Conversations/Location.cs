/*
 * Serializable geographic point stored as latitude and longitude doubles.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
	[Serializable]
	[DataContract]
	public class Location
	{
		[DataMember]
		public double Lat { get; set; }

		[DataMember]
		public double Lng { get; set; }
	}
}
