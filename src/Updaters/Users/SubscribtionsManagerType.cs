/*
 * Selects what a subscription manager handles: users or movies.
 */
namespace Common.Updaters.Users
{
    public enum SubscribtionsManagerType
    {
        Users,
        Movies
    }
}
