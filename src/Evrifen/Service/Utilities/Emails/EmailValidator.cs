using System.Text.RegularExpressions;

namespace Evrifen.Service.Utilities.Emails
{
    public class EmailValidator : IValidator
    {
        private static readonly Regex Pattern =
            new Regex(@"^[^@\s]+@[^@\s.]+(\.[^@\s.]+)+$", RegexOptions.Compiled);

        public bool IsValid(string value)
        {
            return !string.IsNullOrEmpty(value) && Pattern.IsMatch(value.Trim());
        }
    }
}
