/*
 * Question is a data contract record holding an element, query text, popularity and position.
 * QuestionOnTagMovies adds a list of sample Cinema entries, which its constructor creates empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;

namespace Common.SharedObject.Questions
{
    [DataContract]
    public class Question : Data
    {
        [DataMember]
        public string Element { get; set; }

        [DataMember]
        public string Query { get; set; }

        [DataMember]
        public long Popularity { get; set; }

        [DataMember]
        public long Position { get; set; }
    }

    [DataContract]
    public class QuestionOnTagMovies : Question
    {
        public QuestionOnTagMovies()
        {
            Samples = new List<Cinema>();
        }

        [DataMember]
        public List<Cinema> Samples { get; set; }
    }
}
