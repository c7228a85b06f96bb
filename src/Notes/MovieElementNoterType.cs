/*
 * Data-contract enum with explicit values: Category is 0 and Actor is 1.
 */
using System.Runtime.Serialization;

namespace Common.Notes
{
	[DataContract]
	public enum MovieElementNoterType
	{
		[EnumMember]
		Category = 0,
		[EnumMember]
		Actor = 1
	}
}
