/*
 * Selector enum of three loader kinds: Award 0, Vod 1, Category 2.
 */
namespace Common.Core.Note
{
	public enum CollectionLoaderType
	{
		Award = 0,
		Vod,
		Category
	}
}
