/*
 * Data-contract enum of four cinema persistence kinds, numbered 0 to 3 in declaration order.
 */
using System.Runtime.Serialization;

namespace Common
{
	[DataContract]
	public enum CinemaPersistType
	{
		[EnumMember]
		CinemaAll = 0,
		[EnumMember]
		CinemaAlwaysShowing,
		[EnumMember]
		CinemaReleasesOfTheWeek,
		[EnumMember]
		CinemaNext
	}
}
