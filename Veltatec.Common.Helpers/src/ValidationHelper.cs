using System.Text.RegularExpressions;

namespace Veltatec.Common.Helpers
{
    /// <summary>
    /// Checks the email and password a user types before they are sent.
    /// </summary>
    public static class ValidationHelper
    {
        /// <summary>
        /// The shortest password that is not refused as weak.
        /// </summary>
        public const int MIN_PASSWORD_LENGTH = 6;

        private static readonly Regex _email = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        /// <summary>
        /// One "@" between a name and a dotted domain, with no spaces, e.g. "ann@example.com".
        /// </summary>
        public static bool IsValidEmail(string email)
        {
            return !string.IsNullOrEmpty(email) && _email.IsMatch(email);
        }

        /// <summary>
        /// A password is strong enough with at least six characters.
        /// </summary>
        public static bool IsValidPassword(string password)
        {
            return !string.IsNullOrEmpty(password) && password.Length >= MIN_PASSWORD_LENGTH;
        }
    }
}
