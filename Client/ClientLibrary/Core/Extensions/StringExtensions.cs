namespace Dalnolio.Daldedor.ClientLibrary.Core.Extensions
{
    using System;

    using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;

    public static class StringExtensions
    {
        /// <summary>
        /// The localized text of original.
        /// </summary>
        public static string _(this string original)
        {
            return I10N.Instance.GetI10NString(original);
        }

        public static string Localization(this string original)
        {
            return I10N.Instance.GetI10NString(original);
        }
    }

    public static class DateTimeExtensions
    {
        /// <summary>
        /// Seconds since 1970-01-01 of a local time, as the server's status list and the war
        /// lists use it.
        /// </summary>
        public static int ToTimestamp(this DateTime time)
        {
            return (int)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }
    }
}
