/*
 * Element holding a settable list of Like entries.
 */
using Common.SharedObject;
using System.Collections.Generic;

namespace Common.Updaters.Notes
{
    public interface ILikeables
    {
        List<Like> Likes { get; set; }
    }
}
