/*
 * Data-contract enum of projection kinds: ThisWeek 0, AlwaysProjected 1, MostConsulted 2, None 3.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
	[DataContract]
	public enum MovieProjectedType
	{
		[EnumMember]
		ThisWeek = 0,
		[EnumMember]
		AlwaysProjected,
		[EnumMember]
		MostConsulted,
		[EnumMember]
		None
	}
}
