/*
 * A category with the number of elements filed under it. ToString prints the name and the count,
 * for example "Drame - 12".
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Category
{
    [System.Serializable]
    [DataContract]
    public class CategoryResum : CategoryBase, System.IEquatable<CategoryBase>
    {
        [DataMember]
        public long ElementsNumber { get; set; }

        public override string ToString()
        {
            return string.Format("{0} - {1}", Name, ElementsNumber);
        }
    }
}
