/*
 * Two preference kinds: Category is 0 and Tag is 1.
 */
namespace Common.Core.Users.Preferences
{
	public enum PreferenceType
	{
		Category = 0,
		Tag
	}
}
