/*
 * RSS parser model contract exposing IsValidated and GetLink.
 */
namespace Common.SharedObject
{
	public interface IRssParserModel
	{
		bool IsValidated();
		string GetLink();
	}
}
