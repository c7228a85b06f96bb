namespace Evrifen.Service.Utilities
{
    public enum ValidatorType
    {
        Email,
        PhoneNumber
    }
}
