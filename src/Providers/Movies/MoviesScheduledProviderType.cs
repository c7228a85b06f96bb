/*
 * Two schedule kinds: ThisWeek is 0 and AlwaysProjected is 1.
 */
namespace Common.Providers.Movies
{
	public enum MoviesScheduledProviderType
	{
		ThisWeek = 0,
		AlwaysProjected
	}
}
