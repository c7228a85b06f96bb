/*
 * Data-contract enum of five participant kinds, FacebookUser 0 through Test 4, including bot and
 * Skype sources.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
	[DataContract]
	public enum ConversationParticipantType
	{
		[EnumMember]
		FacebookUser = 0,
		[EnumMember]
		CineBot,
		[EnumMember]
		MicrosoftEmulatorBot,
		[EnumMember]
		Skype,
		[EnumMember]
		Test
	}
}
