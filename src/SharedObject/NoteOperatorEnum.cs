/*
 * Comparison operators for notes: Equal 0, GreatThan 1, LessThan 2.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
	[DataContract]
	public enum NoteOperatorEnum
	{
		[EnumMember]
		Equal = 0,
		[EnumMember]
		GreatThan,
		[EnumMember]
		LessThan
	}
}
