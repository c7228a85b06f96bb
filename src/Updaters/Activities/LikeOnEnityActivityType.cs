/*
 * Entity kind a like activity targets: movies or news.
 */
namespace Common.Updaters.Activities
{
    public enum LikeOnEnityActivityType
    {
        Movies,
        News
    }
}
