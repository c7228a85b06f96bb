/*
 * Factory contract building an EvaluateItem from a double note, a noter and a comment.
 */
namespace Common.SharedObject
{
    public interface IEvaluateItemFactory
    {
        EvaluateItem Create(double note, string noter, string comment);
    }
}
