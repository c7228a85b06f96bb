/*
 * Contract that takes a Cinema and returns a Cinema of the same type.
 */
using Common.SharedObject.Cinemas;

namespace Common.Core.Activities.Reducers
{
    public interface IMovieDataReducer
    {
        Cinema GetMovie(Cinema movie);
    }
}
