/*
 * Extends EvaluateItem with an ActorUrl, keeping its note, comments and likes.
 */
using Common.Updaters.Notes;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class RoleEvaluateItem : EvaluateItem
    {
        [DataMember]
        public string ActorUrl { get; set; }
    }
}
