using System.Text.RegularExpressions;

namespace Evrifen.Service.Utilities.PhoneNumber
{
    public class PhoneNumberValidator : IValidator
    {
        // an optional international prefix, then 8 to 15 digits, which may be grouped by spaces, dots or dashes
        private static readonly Regex Pattern =
            new Regex(@"^\+?\d(?:[ .-]?\d){7,14}$", RegexOptions.Compiled);

        public bool IsValid(string value)
        {
            return !string.IsNullOrEmpty(value) && Pattern.IsMatch(value.Trim());
        }
    }
}
