using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Veltatec.Common.Helpers
{
    /// <summary>
    /// Utility class to assit to hash and un-hash a given string
    /// </summary>
    public static class HashingHelper
    {
        /// <summary>
        /// Hashes the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        public static String Hash(String input)
        {
            // The string is reversed first, then each UTF-8 byte becomes two lowercase hex digits.
            // Example: "ab" gives "6261". This is reversible encoding, not a one-way hash.
            var byteArray = Encoding.UTF8.GetBytes(HashingHelper.Reverse(input));

            var hash = new StringBuilder();
            foreach (var b in byteArray)
                hash.Append(Convert.ToString(b, 16).PadLeft(2, '0'));

            return hash.ToString();
        }

        /// <summary>
        /// Restores the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        public static String Restore(String input)
        {
            var bytes = new List<Byte>();

            // Characters are read in pairs. A trailing odd character is ignored. A non-hex pair
            // throws FormatException.
            for (int i = 0; i < (input.Length - 1); i += 2)
                bytes.Add(Convert.ToByte(input.Substring(i, 2), 16));

            // Decoding happens before the reverse, which mirrors the order used in Hash.
            return HashingHelper.Reverse(Encoding.UTF8.GetString(bytes.ToArray(), 0, bytes.Count));
        }

        /// <summary>
        /// Reverses the order of the characters of the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        public static String Reverse(String input)
        {
            var result = new StringBuilder(input.Length);
            // This reverses UTF-16 code units, so surrogate pairs are split. Hash and Restore
            // still round-trip because both reverse in the same way.
            for (int i = input.Length - 1; i >= 0; --i)
                result.Append(input[i]);

            return result.ToString();
        }
    }
}
