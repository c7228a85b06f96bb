/*
 * A named category that sorts and tests equality by Name alone.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{    
    [Serializable]
    [DataContract(Namespace = "")]
    public class CategoryBase : Data,IComparable, IEquatable<CategoryBase>
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public string Link { get; set; }
        /// <summary>
        /// A null argument sorts first, and a non-CategoryBase argument throws. Ordinal order puts
        /// uppercase first, so Zebra comes before apple.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            var otherCategory = obj as CategoryBase;
            if (otherCategory == null)
                throw new Exception("Exception occur when object try cast to CategoryResum.");

            return String.Compare(Name, otherCategory.Name, StringComparison.Ordinal);
        }
        /// <summary>
        /// Description, Date and Link are ignored, so two categories with the same Name are equal
        /// even when stored under different ids.
        /// </summary>
        public bool Equals(CategoryBase other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return Name.Equals(other.Name);
        }

    }
}
