/*
 * Abstract base for the persisters: callers check IsReady before calling Persist.
 */
namespace Common.Persisters
{
    public abstract class Persister : IPersister
    {
        public abstract bool IsReady();

        public abstract void Persist();
    }
}
