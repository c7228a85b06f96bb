/*
 * Records a category note on a movie together with its noter; removal needs only the category note
 * Guid.
 */
using Common.Datas.CollectionFactories.Activities;
using System;

namespace Common.Updaters.Activities
{
    public interface INoteOnMovieCategoryActivityUpdater
    {
        void Add(string movieId, Guid categoryNoteId, string catategoryNoterId);

        void Remove(Guid categoryNoteId);
    }
}
