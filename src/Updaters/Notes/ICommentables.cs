/*
 * Element holding a settable list of LocalComment entries.
 */
using Common.SharedObject;
using System.Collections.Generic;

namespace Common.Updaters.Notes
{
    public interface ICommentables
    {
        List<LocalComment> Comments { get; set; }
    }
}
