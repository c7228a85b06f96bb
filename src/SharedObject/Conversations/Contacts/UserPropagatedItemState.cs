/*
 * States of a propagated item, marked for both binary and data-contract serialization; none is the
 * zero value, so an unset field holds it.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Contacts
{
    [Serializable, DataContract]
    public enum UserPropagatedItemState
    {
        [EnumMember]
        none,
        [EnumMember]
        received,
        [EnumMember]
        sent
    }
}
