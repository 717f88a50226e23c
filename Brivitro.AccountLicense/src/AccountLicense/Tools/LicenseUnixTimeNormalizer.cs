/*
 * Rounds a time to its UTC calendar day and returns midnight of the following day, so that all
 * comparisons between them work in whole days.
 */
using System;

namespace Brivitro.AccountLicense.Tools
{
    public static class LicenseUnixTimeNormalizer
    {
        public static long Normalize(DateTimeOffset date)
        {
            return new DateTimeOffset(date.Date).AddDays(1).ToUnixTimeSeconds();
        }

        public static long Normalize(long date)
        {
            return Normalize(new DateTimeOffset(DateTimeOffset.FromUnixTimeSeconds(date).Date));
        }

        public static long GetNormalizedCurrentDate()
        {
            // The current UTC time goes through the same path as stored timestamps, so 22:00 and
            // 00:05 on the same UTC day compare as equal.
            return Normalize(new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds());
        }

        public static DateTimeOffset Normalize(DateTime date)
        {
            return new DateTimeOffset(date.Date).AddDays(1);
        }
    }
}
