/*
 * Wraps a tag-movies question with a user's selection flag and degree. The constructor copies each
 * public property of the parent by name through reflection, so Selected and Degree start as false
 * and zero unless the parent is itself this type.
 */
using System.Reflection;
using System.Runtime.Serialization;



namespace Common.SharedObject.Questions
{
    [DataContract]
    public class UserQuestionOnTagMovies : QuestionOnTagMovies
    {
        public UserQuestionOnTagMovies(QuestionOnTagMovies parent)
        {

            foreach (PropertyInfo info in parent.GetType().GetProperties())
            {
                var newInfo = GetType().GetProperty(info.Name);
                if (newInfo != null)
                    newInfo.SetValue(this, info.GetValue(parent, null), null);
            }
        }

        [DataMember]
        public bool Selected { get; set; }

        [DataMember] 
        public int Degree { get; set; }
    }
}
