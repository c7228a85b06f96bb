/*
 * A data contract with two counters and a never-ask flag, stored inside UserTracking as its
 * InviteContactsDialog value.
 */
using System.Runtime.Serialization;

namespace Common.Datas.CollectionFactories.Users
{
    [DataContract]
    public class AskingInviteContactsTracking
    {
        [DataMember]
        public int ClosingEventCount { get; set; }

        [DataMember]
        public bool NeverToAsk { get; set; }

        [DataMember]
        public int TimesDisplayed { get; set; }
    }
}
