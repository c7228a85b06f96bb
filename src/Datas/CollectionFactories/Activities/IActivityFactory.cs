/*
 * Factory contract creating an ActivityData from a user id alone.
 */
namespace Common.Datas.CollectionFactories.Activities
{
    public interface IActivityFactory
    {
        ActivityData Create(string userid);
    }
}
