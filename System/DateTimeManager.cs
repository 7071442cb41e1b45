/*
 * Converts between DateTime values and compact Persian-calendar numbers, and formats those numbers
 * for display. Methods that need the calendar create their own PersianCalendar, and no state is
 * kept between calls. A numeric date goes to a DateTime through GetDate and comes back through
 * GetDateLong(DateTime); addInteger and GetDateDiff pair these two to do day arithmetic. Weekdays
 * use a Saturday-first index from 0 to 6, which GetMonthFirstDay, getDayName and getDayOfWeek all
 * share.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace System
{
    /// <summary>
    /// Dates are handled as yyyymmdd numbers in the Persian calendar, and times as hmmss numbers.
    /// </summary>
    public class DateTimeManager
    {
        // تبديل تاريخ استاندارد به تاريخ شمسي
        public static long GetDateLong(DateTime date)
        {
            // PersianCalendar reads the Gregorian DateTime and gives the Persian year, month and
            // day.
            PersianCalendar pc = new PersianCalendar();
            int year, month, day;
            year = pc.GetYear(date);
            month = pc.GetMonth(date);
            day = pc.GetDayOfMonth(date);
            // The year is written as is, and the month and day are padded to two digits. For
            // example, year 1402, month 1, day 5 gives "1402" + "01" + "05", which is 14020105.
            string r = year.ToString();
            if (month < 10)
                r += "0" + month.ToString();
            else
                r += month.ToString();
            if (day < 10)
                r += "0" + day.ToString();
            else
                r += day.ToString();
            return Convert.ToInt64(r);
        }

        /// <summary>
        /// The hour is not padded. For example, 09:05:03 gives 90503 and 14:05:03 gives 140503.
        /// </summary>
        public static long GetTimeLong(DateTime date)
        {
            // The calendar does not change the time of day, so these are the same clock values the
            // DateTime holds.
            PersianCalendar pc = new PersianCalendar();
            string r;
            int hour, min, sec;
            hour = pc.GetHour(date);
            min = pc.GetMinute(date);
            sec = pc.GetSecond(date);
            r = hour.ToString();
            if (min < 10)
                r += "0" + min.ToString();
            else
                r += min.ToString();
            if (sec < 10)
                r += "0" + sec.ToString();
            else
                r += sec.ToString();
            return Convert.ToInt64(r);
        }

        public static long GetNowDateLong()
        {
            // Uses local machine time, so the result follows the system clock and time zone.
            DateTime now = DateTime.Now;
            return GetDateLong(now);
        }

        /// <summary>
        /// Same input rules as FaDate.SetDate(string). A two-digit year gives a 6-digit result, for
        /// example "02/01/05" gives 20105.
        /// </summary>
        public static long GetDateLong(string date)
        {
            // Checking the length first keeps the Substring calls below within the string. Any
            // other length throws the same message as a bad date.
            if (date.Length != 8 && date.Length != 10)
                throw new Exception("تاريخ نامعتبر است");
            int iYear, mm, dd;
            // Characters at the separator positions are never read. A non-numeric part makes
            // Convert throw, and that is rethrown below with the uniform message.
            try
            {
                if (date.Length == 10)
                {
                    iYear = Convert.ToInt32(date.Substring(0, 4));
                    mm = Convert.ToInt32(date.Substring(5, 2));
                    dd = Convert.ToInt32(date.Substring(8, 2));
                }
                else
                {
                    iYear = Convert.ToInt32(date.Substring(0, 2));
                    mm = Convert.ToInt32(date.Substring(3, 2));
                    dd = Convert.ToInt32(date.Substring(6, 2));
                }
            }
            catch
            {
                throw new Exception("تاريخ نامعتبر است");
            }

            // The day is checked only against 31 here, not against the real length of the month.
            if (mm <= 0 || mm > 12)
                throw new Exception("تاريخ نامعتبر است");
            if (dd <= 0 || dd > 31)
                throw new Exception("تاريخ نامعتبر است");
            string r = iYear.ToString();
            if (mm < 10)
                r += "0" + mm.ToString();
            else
                r += mm.ToString();
            if (dd < 10)
                r += "0" + dd.ToString();
            else
                r += dd.ToString();
            return Convert.ToInt64(r);
        }

        /// <summary>
        /// The result is the same whichever argument is larger and is never negative. Both dates
        /// must be 8-digit values, because GetDate reads fixed positions.
        /// </summary>
        public static int GetDateDiff(long date1, long date2)
        {
            PersianCalendar pc = new PersianCalendar();
            long d1 = date1;
            long d2 = date2;
            if (date1 > date2)
            {
                d1 = date2;
                d2 = date1;
            }

            DateTime dt1 = GetDate(d1);
            DateTime dt2 = GetDate(d2);
            // Both DateTimes have the same time of day, so the span is whole days. For example,
            // 14021229 and 14030101 give 1.
            TimeSpan ts = dt2.Subtract(dt1);
            return ts.Days;
        }

        public static long GetNowTime()
        {
            DateTime now = DateTime.Now;
            return GetTimeLong(now);
        }

        public static DateTime GetNowDate()
        {
            DateTime now = DateTime.Now;
            PersianCalendar pc = new PersianCalendar();
            int year = pc.GetYear(now);
            int month = pc.GetMonth(now);
            int day = pc.GetDayOfMonth(now);
            // The time of day is fixed at 01:01:01.001, as in GetDate, so two dates made this way
            // differ by whole days.
            return pc.ToDateTime(year, month, day, 1, 1, 1, 1);
        }

        /// <summary>
        /// Expects an 8-digit yyyymmdd value. Shorter values make Substring throw.
        /// </summary>
        public static DateTime GetDate(long date)
        {
            PersianCalendar pc = new PersianCalendar();
            string dt = date.ToString();
            int year = Convert.ToInt32(dt.Substring(0, 4));
            int mm = Convert.ToInt32(dt.Substring(4, 2));
            int dd = Convert.ToInt32(dt.Substring(6, 2));
            // ToDateTime throws when the day is past the end of the month, so an impossible date
            // fails here rather than rolling over.
            return pc.ToDateTime(year, mm, dd, 1, 1, 1, 1);
        }
        public static int GetMonthDays(int year, int month)
        {
            PersianCalendar pc = new PersianCalendar();
            // FaDate.IsValidDate calls this to check the day against the actual month length of
            // the given year.
            return pc.GetDaysInMonth(year, month);
        }
        /// <summary>
        /// Returns a column index where Saturday is 0 and Friday is 6, matching getDayName.
        /// </summary>
        public static int GetMonthFirstDay(int yy, int mm)
        {
            PersianCalendar pc = new PersianCalendar();
            // The date of the 1st is built at the fixed time, then its Gregorian DayOfWeek is
            // mapped to the Saturday-first column.
            DateTime miladi = pc.ToDateTime(yy, mm, 1, 1, 1, 1, 1);
            if (pc.GetDayOfWeek(miladi) == DayOfWeek.Saturday)
                return 0;
            if (pc.GetDayOfWeek(miladi) == DayOfWeek.Sunday)
                return 1;
            if (pc.GetDayOfWeek(miladi) == DayOfWeek.Monday)
                return 2;
            if (pc.GetDayOfWeek(miladi) == DayOfWeek.Tuesday)
                return 3;
            if (pc.GetDayOfWeek(miladi) == DayOfWeek.Wednesday)
                return 4;
            if (pc.GetDayOfWeek(miladi) == DayOfWeek.Thursday)
                return 5;
            // All seven DayOfWeek values are handled above, so the fallback return is not reached.
            if (pc.GetDayOfWeek(miladi) == DayOfWeek.Friday)
                return 6;
            return 0;
        }
        /// <summary>
        /// Works across month and year ends. For example, 14021229 plus 1 gives 14030101.
        /// </summary>
        public static long addInteger(long date, int additional)
        {
            // Reads fixed positions, so the input must be 8 digits, like GetDate.
            int year = Convert.ToInt32(date.ToString().Substring(0, 4));
            int mm = Convert.ToInt32(date.ToString().Substring(4, 2));
            int dd = Convert.ToInt32(date.ToString().Substring(6, 2));
            PersianCalendar pc = new PersianCalendar();
            DateTime dt = pc.ToDateTime(year, mm, dd, 1, 1, 1, 1);
            // AddDays handles month and year boundaries, and a negative count moves backwards. For
            // example, 14030101 with -1 gives 14021229.
            return GetDateLong(pc.AddDays(dt, additional));
        }

        public static long subtractInteger(long inDate, int subtraction)
        {
            // Negating the count reuses addInteger's calendar arithmetic for going backwards.
            return addInteger(inDate, (-1) * subtraction);
        }
        public static string getDayName(int index)
        {
            // Index order matches GetMonthFirstDay and the mapping in getDayOfWeek.
            switch (index)
            {
                case 0:
                    return "شنبه";
                case 1:
                    return "يکشنبه";
                case 2:
                    return "دوشنبه";
                case 3:
                    return "سه شنبه";
                case 4:
                    return "چهارشنبه";
                case 5:
                    return "پنجشنبه";
                case 6:
                    return "جمعه";
                default:
                    throw new Exception("invalid day index");
            }
        }
        /// <summary>
        /// 5-, 6- and 8-digit values get slashes. Any other length is returned unchanged.
        /// </summary>
        public static string ChangeDate(long inDate)
        {
            // A 5-digit value comes from a two-digit year below 10, as made by
            // GetDateLong(string). For example, 20105 becomes "2/01/05", and 14020105 becomes
            // "1402/01/05".
            string str = Convert.ToString(inDate);
            if (str.Length == 6)
            {
                // Calling ToString on the first char makes the + operations join strings. Two
                // chars added directly would be summed as numbers.
                str = str[0].ToString() + str[1] + "/" + str[2] + str[3] + "/" + str[4] + str[5];
            }
            else if (str.Length == 5)
            {
                str = str[0] + "/" + str[1] + str[2] + "/" + str[3] + str[4];
            }
            else if (str.Length == 8)
            {
                str = str[0].ToString() + str[1] + str[2] + str[3] + "/" + str[4] + str[5] + "/" + str[6] + str[7];
            }
            return str;
        }
        /// <summary>
        /// Matches GetTimeLong's unpadded hour: 90503 becomes "9:05:03". A value below 10000 is a
        /// time in the hour after midnight, so 1205 becomes "0:12:05".
        /// </summary>
        public static string ChangeTime(int inTime)
        {
            // Padding to five digits guarantees at least the 5-digit form. A 6-digit value, with
            // an hour from 10 to 23, uses the second branch: 140503 becomes "14:05:03".
            string str = Convert.ToString(inTime).PadLeft(5, '0');
            if (str.Length == 5)
            {
                str = str[0] + ":" + str[1] + str[2] + ":" + str[3] + str[4];
            }
            else if (str.Length == 6)
            {
                str = str[0].ToString() + str[1] + ":" + str[2] + str[3] + ":" + str[4] + str[5];
            }
            return str;
        }
        public static string getDayOfWeek(long date)
        {
            PersianCalendar pc = new PersianCalendar();
            // GetDate needs an 8-digit yyyymmdd value, so shorter dates throw here.
            DateTime dateTime = GetDate(date);
            DayOfWeek dayOfWeek = pc.GetDayOfWeek(dateTime);
            // Each weekday is turned into the Saturday-first index and passed to getDayName, so
            // the names stay in one table.
            switch (dayOfWeek)
            {
                case DayOfWeek.Saturday:
                    return getDayName(0);
                case DayOfWeek.Sunday:
                    return getDayName(1);
                case DayOfWeek.Monday:
                    return getDayName(2);
                case DayOfWeek.Tuesday:
                    return getDayName(3);
                case DayOfWeek.Wednesday:
                    return getDayName(4);
                case DayOfWeek.Thursday:
                    return getDayName(5);
                case DayOfWeek.Friday:
                    return getDayName(6);
                default:
                    // getDayName throws for -1, so an unexpected value ends in an exception.
                    return getDayName(-1);
            }
        }
    }
}
