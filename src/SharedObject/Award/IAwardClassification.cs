/*
 * Contract mapping an award name to an integer classification.
 */
namespace Common.SharedObject.Award
{
    public interface IAwardClassification
	{
		int GetClassification(string name);
	}
}
