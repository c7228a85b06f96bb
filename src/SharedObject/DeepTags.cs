/*
 * A serializable data contract pairing a tag label with an iteration count.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class DeepTags
    {
        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public int CountIteration { get; set; }
    }
}
