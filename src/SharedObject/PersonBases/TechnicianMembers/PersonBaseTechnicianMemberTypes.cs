/*
 * Concrete technician roles, each an empty subclass of TechnicianMember marked for binary and
 * data-contract serialization. No class here adds fields or behavior, so the role of an instance
 * is known only from its runtime type, and code that needs the role must test that type.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.PersonBases.TechnicianMembers
{
    [Serializable]
    [DataContract]
    public class ArtisticDirector : TechnicianMember
    {
        public ArtisticDirector()
        {
        }
    }

    [Serializable]
    [DataContract]
    public class ArtisticSupervisor : TechnicianMember
    {
        public ArtisticSupervisor()
        {
        }
    }

    [Serializable]
    [DataContract]
    public class CastingDirector : TechnicianMember
    {
        public CastingDirector()
        {
        }
    }

    [Serializable]
    [DataContract]
    public class ChiefEditor : TechnicianMember
    {
        public ChiefEditor()
        {
        }
    }

    [Serializable]
    [DataContract]
    public class PhotographicDirector : TechnicianMember
    {
        public PhotographicDirector()
        {
        }
    }

    [Serializable]
    [DataContract]
    public class ProductionDesigner : TechnicianMember
    {
        public ProductionDesigner()
        {
        }
    }

    [Serializable]
    [DataContract]
    public class Wardrobe : TechnicianMember
    {
        public Wardrobe()
        {
        }
    }
}
