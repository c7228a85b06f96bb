/*
 * Data-contract sort modes with explicit values 0 to 5, starting at None 0; the last two have
 * descending names.
 */
using System.Runtime.Serialization;

namespace Common.Providers.Movies
{
	[DataContract]
	public enum MoviesSorterType
	{
		[EnumMember]
		None = 0,
		[EnumMember]
		OrderByRelease = 1,
		[EnumMember]
		OrderBySeanceNumber = 2,
		[EnumMember]
		OrderByReleaseAndSeanceNumber = 3,
		[EnumMember]
		OrderByDescendingSeanceNumber = 4,
		[EnumMember]
		OrderByDescendingReleaseAndSeance= 5
	}
}
