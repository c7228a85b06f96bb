/*
 * Read-only contract exposing a single MovieId string.
 */
namespace Common.Datas.CollectionFactories.Activities
{
	public interface IActivityMovie
	{
		string MovieId { get; }
	}
}
