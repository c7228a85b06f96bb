/*
 * Data-contract enum of twelve evaluation aspects, General 0 through Drug 11, covering overall,
 * scenario, effects, acting and genre-like themes.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
	[DataContract]
	public enum EvaluateElementType
	{
		[EnumMember]
		General = 0,
		[EnumMember]
		Scenario,
		[EnumMember]
		ActionEffect,
		[EnumMember]
		SpecialEffects,
		[EnumMember]
		ActorGames,
		[EnumMember]
		Comedy,
		[EnumMember]
		Thriller,
		[EnumMember]
		Animation,
		[EnumMember]
		Horror,
		[EnumMember]
		Romance,
		[EnumMember]
		LoveTriangle,
        [EnumMember]
        Drug
	}
}
