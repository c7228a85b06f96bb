/*
 * Target a comment activity belongs to: role note, category note, movie or news.
 */
namespace Common.Updaters.Activities
{
    public enum CommentActivityType
    {
        RoleNote,
        CategoryNote,
        Movie,
        News
    }
}
