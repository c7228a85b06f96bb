/*
 * A DVD offer: a link, the seller, a date and a price held as a double.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract]
    public class Dvd
    {
        [DataMember]
        public string link { get; set; }

        [DataMember]
        public string Seller { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public Double Price { get; set; }
    }
}
