/*
 * Static helpers that convert between speed, distance and time units, choose unit labels and
 * currency symbols for display, and format seconds as zero-padded clock strings. They also pull
 * the first run of digits from a string and ease between two values. The timer formatters build a
 * TimeSpan from seconds and take its Duration, so a negative input formats like its positive
 * value. They share GetNumericFormat for two-digit padding. Unit-system methods test only for
 * UnitSystem.Metric, so any other value takes the imperial branch.
 */
using System;
using System.Globalization;
using TMPro;
using UnityEngine;

namespace BrireVio.Utils
{
    //--------------------------------------------------------------
    public static class Conversor
    {
        private static CultureInfo ci = new CultureInfo("en-US");

        /// <summary>
        /// GetCurrencyCodeFormat swaps the ISO codes for these symbols; any other code passes
        /// through unchanged.
        /// </summary>
        private const string KEY_EUR_SYMBOL = "€";
        private const string KEY_USD_SYMBOL = "$";
        private const string KEY_EUR_ISO = "EUR";
        private const string KEY_USD_ISO = "USD";

        //--------------------------------------------------------------
        public static float FromMSToKmH(float ms)
        {
            // 1 m/s is 3600 m per hour, which is 3.6 km/h, so 10 m/s gives 36 km/h.
            return ms * 3.6f;
        }

        //--------------------------------------------------------------
        public static float FromMSToMPH(float ms)
        {
            // Metres per second to miles per hour, so 10 m/s gives about 22.37 mph.
            return ms * 2.23694f;;
        }
        
        //--------------------------------------------------------------
        public static float FromKMHToMs(float kmh)
        {
            return kmh / 3.6f;
        }
        
        //--------------------------------------------------------------
        public static float FromMToKm(float  m)
        {
            // m is a float, so this is float division: 1500 m gives 1.5 km.
            return m / 1000;
        }

        //--------------------------------------------------------------
        public static float FromMetersToMiles(float meters)
        {
            // Metres to statute miles, so 1609 m gives about 1.0 mile.
            return meters * 0.00062137f;
        }

        //--------------------------------------------------------------
        public static int FromHoursToSeg(int h)
        {
            return h * 3600;
        }

        //--------------------------------------------------------------
        public static int FromHoursToMin(int h)
        {
            return h * 60;
        }

        //--------------------------------------------------------------
        public static float FromSegToHours(float seg)
        {
            return seg / 3600;
        }

        //--------------------------------------------------------------
        public static float FromSegToMins(float seg)
        {
            return seg / 60;
        }

        //--------------------------------------------------------------
        public static float FromMsToSeg(int ms)
        {
            // Dividing by 1000f forces float division, so 1500 ms gives 1.5 s rather than the
            // integer 1.
            return ms / 1000f;
        }

        //--------------------------------------------------------------
        public static float FromMinutesToSeconds(float minutes)
        {
            return minutes * 60;
        }

        //--------------------------------------------------------------
        public static float FromMinutesToHours(float minutes)
        {
            return minutes / 60;
        }

        //--------------------------------------------------------------
        public static float CalculatePercent(float percent, float value)
        {
            // Argument order is percent first, so CalculatePercent(15, 200) gives 30.
            return value * percent / 100.0f;
        }

        //--------------------------------------------------------------
        public static float FromSecondsToMinutes(float seconds)
        {
            return seconds / 60;
        }

        //--------------------------------------------------------------
        public static float FromMettersTotUnit(UnitSystem system, float distance)
        {
            // Pair the result with the label from GetDistanceUnitBySystem, since both branch on
            // the same test.
            if(system == UnitSystem.Metric)
            {
                return FromMToKm(distance);
            }

            return FromMetersToMiles(distance);
        }

        //--------------------------------------------------------------
        public static String GetCurrencyCodeFormat( String currencyCode )
        {
            // The comparison is exact and case-sensitive, so "eur" or "GBP" come back as given,
            // and null comes back null.
            String output = currencyCode;

            if( output == KEY_EUR_ISO )
                output = KEY_EUR_SYMBOL;
            else if( output == KEY_USD_ISO )
                output = KEY_USD_SYMBOL;
            
            return output;
        }

        //--------------------------------------------------------------
        public static String GetDistanceUnitBySystem(UnitSystem system)
        {
            string unit;

            if (system == UnitSystem.Metric)
            {
                unit = "KM";
            }
            else
            {
                unit = "miles";
            }

            return unit;
        }

        //--------------------------------------------------------------
        public static String GetSpeedUnitBySystem(UnitSystem system)
        {
            string unit;

            if (system == UnitSystem.Metric)
            {
                unit = "KM/H";
            }
            else
            {
                unit = "mph";
            }

            return unit;
        }
        
        //--------------------------------------------------------------
        public static string GetNumericFormat(int num)
        {
            // Only 0 to 9 get a leading zero: 7 gives "07", 12 gives "12", and negatives such as
            // -3 stay "-3".
            if(num >= 0 && num < 10)
            {
                return "0" + num;
            }

            return num.ToString();
        }

        //--------------------------------------------------------------
        public static string GetTimerHourMinutesFormat(float seconds)
        {
            // Hours is the 0 to 23 component, so whole days are dropped: 90000 seconds (25 h)
            // shows "01:00".
            TimeSpan timeSpan = TimeSpan.FromSeconds(seconds);
            
            string hours = GetNumericFormat( timeSpan.Duration().Hours);
            string minutes = GetNumericFormat(timeSpan.Duration().Minutes);
            
            return hours + ":" + minutes;
        }

        //--------------------------------------------------------------
        public static string GetTimerHourMinutesSecondsFormat(float seconds)
        {
            // 3725 seconds gives "01:02:05". Time past a full day wraps, as in the hour-minute
            // format.
            TimeSpan timeSpan = TimeSpan.FromSeconds(seconds);

            string hours = GetNumericFormat(timeSpan.Duration().Hours);
            string minutes = GetNumericFormat(timeSpan.Duration().Minutes);
            string secs = GetNumericFormat(timeSpan.Duration().Seconds);

            return hours + ":" + minutes + ":" + secs;
        }

        //--------------------------------------------------------------
        public static string GetTimerMinutesSecondsMilisecondsFormat(float seconds)
        {
            // Fields are separated by dots, and milliseconds are padded to three digits, so 65.25
            // seconds gives "01.05.250". Hours are dropped, so 3665 seconds shows "01.05.000".
            TimeSpan timeSpan = TimeSpan.FromSeconds(seconds);
            
            string minutes = GetNumericFormat(timeSpan.Duration().Minutes);
            string secs = GetNumericFormat(timeSpan.Duration().Seconds);
            string miliseconds = timeSpan.Duration().Milliseconds.ToString("000");

            return minutes + "." + secs + "." + miliseconds;
        }

        //--------------------------------------------------------------
        public static string GetTimerHourMinutesSecondsFormatVariant(float seconds)
        {
            // The code is identical to GetTimerHourMinutesSecondsFormat, so both give the same
            // string for any input.
            TimeSpan timeSpan = TimeSpan.FromSeconds(seconds);
            
            string hours = GetNumericFormat( timeSpan.Duration().Hours);
            string minutes = GetNumericFormat(timeSpan.Duration().Minutes);
            string secs = GetNumericFormat(timeSpan.Duration().Seconds);

            return hours + ":" + minutes + ":" + secs;
        }

        //--------------------------------------------------------------
        public static string GetTimerMinutesSecondsFormat(float seconds)
        {
            // Minutes is the 0 to 59 component, so 3700 seconds shows "01:40", not "61:40".
            TimeSpan timeSpan = TimeSpan.FromSeconds(seconds);
            
            string minutes = GetNumericFormat(timeSpan.Duration().Minutes);
            string secs = GetNumericFormat(timeSpan.Duration().Seconds);
            
            return minutes + ":" + secs;
        }

        //--------------------------------------------------------------
        public static string GetTimerSecondsMilisecondsFormat(float seconds)
        {
            TimeSpan timeSpan = TimeSpan.FromSeconds(seconds);

            string secs = GetNumericFormat(timeSpan.Duration().Seconds);
            // Dividing milliseconds by 10 gives hundredths, padded to two digits. Minutes are
            // dropped, so 65.25 seconds gives "05.25".
            string miliseconds = GetNumericFormat(timeSpan.Duration().Milliseconds / 10);

            return secs + "." + miliseconds;
        }

        //--------------------------------------------------------------
        public static String SplitNumbersFromString(string name)
        {
            // Only the first digit run is returned: "level12_part3" gives "12", and a name with no
            // digits gives the empty string. Regex.Matches throws on a null name.
            System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(name, @"\d+");
            if(matches.Count != 0)
            {
                string matchStr = matches[0].Value;
                return matchStr;
            }

            return "";
        }

        //--------------------------------------------------------------
        public static float SmoothStep(float start, float end, float t) {
            // Quintic smoothstep curve with zero slope and curvature at both ends. t=0 gives
            // start, t=1 gives end, and t=0.5 gives the midpoint, since 0.125 * 4 = 0.5. t is not
            // clamped, so values outside 0 to 1 go past start or end.
            return start + t * t * t * (6f * t * t - 15f * t + 10f) * (end - start);
        }
    }
}
