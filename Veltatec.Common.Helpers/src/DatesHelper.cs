using System;
using System.Globalization;

namespace Veltatec.Common.Helpers
{
    public static class DatesHelper
    {
        /// <summary>
        /// Fourteen digits, largest unit first, so the numbers produced by Convert sort in date
        /// order. Example: 2021-03-05 14:07:09 UTC gives 20210305140709.
        /// </summary>
        public const string DEFAULT_FORMAT = "yyyyMMddHHmmss";
        public const string DEFAULT_DISPLAY_FORMAT = "dd MMM yyy hh:mm tt";
        public const string DISPLAY_FORMAT_24 = "dd MMM yyy HH:mm";

        private static readonly CultureInfo _culture;

        static DatesHelper()
        {
            _culture = new CultureInfo("UK");
        }

        /// <summary>
        /// Converts the .net DateTime format number
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="includeTime">Whether to include the time</param>
        /// <returns>The equivalent integer</returns>
        public static long Convert(
            DateTime date,
            bool includeTime =true)
        {
            // The time is dropped before the UTC shift, so the result can carry nonzero hours.
            if (!includeTime)
                date = date.Date;

            // The value is stored in UTC, so a local DateTime moves by the UTC offset. With
            // includeTime false, local midnight becomes the previous day's evening when the offset
            // is ahead of UTC.
            return
                long.Parse(date
                    .ToUniversalTime()
                    .ToString(DEFAULT_FORMAT, _culture.DateTimeFormat));
        }

        /// <summary>
        /// Converts the string date into a compatible date
        /// </summary>
        /// <param name="date">The date.</param>
        public static DateTime Convert(long date)
        {
            // A long with fewer than fourteen digits, such as 0, fails to parse here.
            return Convert(date.ToString());
        }

        /// <summary>
        /// Converts the string date into a compatible date
        /// </summary>
        /// <param name="date">The date.</param>
        public static DateTime Convert(string date)
        {
            // The input must be exactly fourteen digits. Anything else throws FormatException. The
            // parsed value has Kind Unspecified.
            return DateTime.ParseExact(
                date,
                DEFAULT_FORMAT,
                _culture.DateTimeFormat);
        }

        /// <summary>
        /// Converts the long date format into a nicer looking format
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="use24HFormat">Whether to use 24 hour format. Defaults to false</param>
        public static string GetForDisplay(
            long date,
            bool use24HFormat = false)
        {
            var format = use24HFormat
                ? DatesHelper.DISPLAY_FORMAT_24
                : DatesHelper.DEFAULT_DISPLAY_FORMAT;

            var converted = DatesHelper.Convert(date);
            // The value is read as UTC and shown in local time, which undoes the shift made in
            // Convert.
            return converted.ToLocalTime().ToString(format);
        }

        /// <summary>
        /// Gets the current date only
        /// </summary>
        public static long Today
        {
            // This is local midnight stored in UTC form, not necessarily the date part of the UTC
            // time.
            get
            {
                return
                    DatesHelper.Convert(DateTime.Now, false);
            }
        }


        /// <summary>
        /// Gets the current date and time
        /// </summary>
        public static long Now
        {
            get
            {
                return
                    DatesHelper.Convert(DateTime.Now, true);
            }
        }
    }
}
