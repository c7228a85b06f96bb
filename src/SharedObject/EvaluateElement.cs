/*
 * Groups evaluation items under one EvaluateElementType; the constructor starts Items empty so
 * callers can add to it without a null check.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace Common.SharedObject
{
    [DataContract]
    public class EvaluateElement
    {
        public EvaluateElement()
        {
            Items = new List<EvaluateItem>();
        }
        [DataMember]
        public List<EvaluateItem> Items { get; set; }
        [DataMember]
        public EvaluateElementType Type { get; set; }
    }
}
