/*
 * One message in a conversation: its type, creation time, sending and receiving participant, text,
 * and an untyped user payload.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
	[Serializable]
	[DataContract]
	public class ConversationItem
	{
		[DataMember]
		public ConversationType Type { get; set; }

		[DataMember]
		public DateTime CreatedDate { get; set; }

		[DataMember]
		public ConversationParticipantType From { get; set; }

		[DataMember]
		public ConversationParticipantType To { get; set; }

		[DataMember]
		public string Message { get; set; }

		[DataMember]
		public object UserInfo { get; set; }
	}
}
