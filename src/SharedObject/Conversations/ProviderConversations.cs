/*
 * Conversation history for one sender on one provider, kept to the most recent messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
	[Serializable]
	[DataContract]
	public class ProviderConversations
	{
		public ProviderConversations()
		{
			Conversations = new List<ConversationItem>();
		}

		public ProviderConversations(string senderId) : this()
		{
			SenderId = senderId;
		}

		[DataMember]
		public ProviderConversationType ProviderType { get; set; }

		[DataMember]
		public string SenderId { get; set; }

		[DataMember]
		public List<ConversationItem> Conversations { get; set; }

		[DataMember]
		public string Link { get; set; }

		public void Add(ConversationItem conversation)
		{
			Conversations.Add(conversation);
			// After each add, the list is re-sorted newest first and cut to ten, so when ten are
			// stored an incoming message older than all of them is dropped at once.
			Conversations = Conversations.OrderByDescending(o => o.CreatedDate).Take(10).ToList();
		}
	}
}
