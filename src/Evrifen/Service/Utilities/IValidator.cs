namespace Evrifen.Service.Utilities
{
    public interface IValidator
    {
        bool IsValid(string value);
    }
}
