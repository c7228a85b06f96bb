/*
 * Read-only award contract exposing an integer edition number.
 */
namespace Common.SharedObject.Award
{
    public interface IAward
    {
        int EditionNumber { get; }
    }
}
