using System.Web;
using System.Text.RegularExpressions;

namespace Sytavex.Common
{
    /// <summary>
    /// Provides string validation utility methods.
    /// </summary>
    public partial class Function
    {
        /// <summary>
        /// Checks whether the input string contains only English letters (upper or lower case).
        /// </summary>
        /// <param name="input">The input string to check.</param>
        /// <returns>True if the input consists solely of English letters; otherwise, false.</returns>
        public static bool CheckEnglish(string input)
        {
            return check(input, "^[A-Za-z]+$");
        }

        /// <summary>
        /// Checks whether the input string represents an integer (positive or negative).
        /// </summary>
        /// <param name="input">The input string to check.</param>
        /// <returns>True if the input is a valid integer format; otherwise, false.</returns>
        public static bool CheckInteger(string input)
        {
            // The minus sign is optional and a plus sign is not accepted. "-0" passes, and there
            // is no length limit, so passing does not mean the value fits in an int.
            return check(input, "^(-)?\\d+$");
        }

        /// <summary>
        /// Checks whether the input string contains only letters (upper or lower case) and digits.
        /// </summary>
        /// <param name="input">The input string to check.</param>
        /// <returns>True if the input consists solely of letters and numbers; otherwise, false.</returns>
        public static bool CheckLetterAndNumber(string input)
        {
            return check(input, "^[0-9a-zA-Z]+$");
        }

        /// <summary>
        /// Checks whether the input string contains only digits (non-negative integer).
        /// </summary>
        /// <param name="input">The input string to check.</param>
        /// <returns>True if the input consists solely of digits; otherwise, false.</returns>
        public static bool CheckNumber(string input)
        {
            // An explicit 0-9 range is used here, so only ASCII digits pass. Zero and leading
            // zeros are accepted.
            return check(input, "^[0-9]+$");
        }

        /// <summary>
        /// Checks whether the input string represents a positive integer (greater than zero).
        /// </summary>
        /// <param name="input">The input string to check.</param>
        /// <returns>True if the input is a valid positive integer; otherwise, false.</returns>
        public static bool CheckNumberNotZero(string input)
        {
            // Leading zeros are allowed, so "007" passes, but any string made only of zeros, such
            // as "0" or "000", fails because at least one digit from 1 to 9 is required.
            return check(input, "^[0-9]*[1-9][0-9]*$");
        }

        /// <summary>
        /// Checks whether the input string represents a valid price format.
        /// Accepts formats like "123", "123.4", or "123.45".
        /// </summary>
        /// <param name="input">The input string to check.</param>
        /// <returns>True if the input matches the price format; otherwise, false.</returns>
        public static bool CheckPrice(string input)
        {
            // The integer part is required, so ".5" fails, and at most two digits may follow it.
            return check(input, "^\\d+(\\.\\d{1,2})?$");
        }

        /// <summary>
        /// Checks whether the input string matches the given regular expression.
        /// </summary>
        private static bool check(string input, string pattern)
        {
            return Regex.IsMatch(input, pattern);
        }
    }
}
