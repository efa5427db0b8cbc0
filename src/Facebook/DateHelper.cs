/*
 * Turns a Unix timestamp in seconds into a US Pacific clock time, using a -7 or -8 hour shift
 * chosen by that zone's daylight-saving rule; any failure shows an error form and returns the
 * local current time.
 */
using System;

namespace OBLARIA.Facebook
{
    public static class DateHelper
    {
        public static DateTime BaseUTCDateTime
        {
            get { return new DateTime(1970, 01, 01, 0, 0, 0); }
        }
        public static DateTime ConvertUnixTimeToDateTime(long secondsSinceEpoch)
        {
            DateTime res;
            try
            {
                DateTime dt = DateHelper.BaseUTCDateTime.AddSeconds(secondsSinceEpoch);
                TimeZoneInfo pacific;
                try { pacific = TimeZoneInfo.FindSystemTimeZoneById("Pacific Standard Time"); }
                // The zone's id off Windows
                catch (TimeZoneNotFoundException) { pacific = TimeZoneInfo.FindSystemTimeZoneById("America/Los_Angeles"); }
                // The kind is set to UTC so the daylight check reads the value as a UTC instant;
                // e.g. 0 seconds is 1970-01-01 00:00, outside daylight time, so -8 gives
                // 1969-12-31 16:00.
                int offset = pacific.IsDaylightSavingTime(DateTime.SpecifyKind(dt, DateTimeKind.Utc)) ? -7 : -8;
                res = dt.AddHours(offset);
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
                res = DateTime.Now;
            }
            return res;
        }
    }
}
