/*
 * Pairs a note with a comparison operator; ToString gives the note, an underscore, then the
 * operator, with the number formatted by the current culture.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract]
    public class NoteArgumentEnity
    {
        [DataMember]
        public double Note { get; set; }
        [DataMember]
        public NoteOperatorEnum Operator { get; set; }
        public override string ToString()
        {
            return string.Format("{0}_{1}", Note,Operator);
        }
    }
}
