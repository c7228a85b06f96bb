/*
 * Adds a role note activity for a movie; removes it by the role note Guid.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface INoteOnMovieRoleUpdater
    {
        void Add(string movieId, Guid roleNoteId, string roleNoterId);

        void Remove(Guid roleNoteId);
    }
}
