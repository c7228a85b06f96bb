/*
 * Finds the Actor that matches a given link string.
 */
using Common.SharedObject.PersonBases;
using Common.Updaters.Movies;

namespace Common.SharedObject.Conversations
{
    public interface IMoviePersonFinder
    {
        Actor FindActor(string link);
    }
}
