/*
 * An actor is a person entry that adds a role name, a role entity and an evaluation element;
 * instances built with new start with an EvaluateElement. RoleEntity describes the played role
 * with id, photo, name, photo list, description and two dates, and its constructor creates the
 * Photos list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.PersonBases
{
    [Serializable]
    [DataContract]
    public class Actor : PersonBase
    {
        public Actor()
        {
            EvaluateElement = new EvaluateElement();
        }

        [DataMember]
        public string Role { get; set; }

        /// <summary>
        /// Left null by the constructor, unlike EvaluateElement.
        /// </summary>
        [DataMember]
        public RoleEntity RoleEntity { get; set; }

        [DataMember]
        public EvaluateElement EvaluateElement { get; set; }
    }


    [DataContract]
    public class RoleEntity
    {
        public RoleEntity()
        {
            Photos = new List<Photo>();
        }

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Photo { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public List<Photo> Photos { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public DateTime BirthDate { get; set; }

        [DataMember]
        public DateTime CreatedDate { get; set; }

    }
}
