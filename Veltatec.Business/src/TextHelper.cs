/*
 * Estimates the displayed length of a message by counting every detected link as at most
 * SHORT_LENGTH characters.
 */
using System;
using System.Text.RegularExpressions;
using System.Linq;

namespace Veltatec.Business
{
    public static class TextHelper
    {
        public static Regex Parser { get; set; }

        public const int SHORT_LENGTH = 18;

        /// <summary>
        /// Matches an optional http or https scheme, dotted host labels ending in one of the listed
        /// top-level domains, and then path and query characters; matching ignores case.
        /// </summary>
        public const string REGEX = @"(https?://)?((?:(\w+-)*\w+)\.)+(?:com|org|net|biz|gov|edu|int|ac|ae|am|as|at|au|be|ca|co|eg|es|it|ly|io|me|uk|tv|ie|de|cn|ee|eu|fm|fr|in|ru|to|us|app|auto|bio|ceo|email|foo|guru|info|mobi|ooo|wiki|xyz|pub|asia)(\/?\w?-?=?_?\??&?)+[\.]?[a-z0-9\?=&_\-%#\.]*";

        static TextHelper()
        {
            Parser = new Regex(REGEX, RegexOptions.IgnoreCase);
        }

        public static int EstimateLength(string text)
        {
            if (!String.IsNullOrEmpty(text))
            {
                var urls = Parser.Matches(text);

                // For example, a 60-character text containing one 30-character link counts as 60 −
                // (30 − 18) = 48. Links of 18 characters or fewer count in full, and null or empty
                // text gives 0.
                int nonVisibleLength = urls.Cast<Match>()
                    .Where(match => match.Value.Length > SHORT_LENGTH)
                    .Select(match => match.Value.Length - SHORT_LENGTH).Sum();

                return text.Length - nonVisibleLength;
            }

            return 0;
        }
    }
}
