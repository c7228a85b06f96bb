/*
 * Creates a Like object for a given liker.
 */
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public interface ILikeFactory
    {
        Like Create(string liker);
    }
}
