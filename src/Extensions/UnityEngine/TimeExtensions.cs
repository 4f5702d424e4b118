using System;
using System.Globalization;
using System.Text;

namespace BRANOLIO.Extensions.UnityEngine {
    public class TimeExtensions {
        public static readonly String SECTOR_TIME_FORMAT = "mm:ss.fff";
        public static readonly String LAP_TIME_FORMAT = "mm:ss.fff";
        public static readonly String RACE_TIME_FORMAT = "HH:mm:ss.fff";

        /// <summary>
        ///  Parses a formatted time into an amount of seconds.
        /// </summary>
        /// <param name = "time">Formatted time.</param>
        /// <returns>Time in seconds.</returns>
        public static float FromString(String time) {
            return FromString(time, RACE_TIME_FORMAT);
        }
        /// <summary>
        ///  Parses a formatted time into an amount of seconds.
        /// </summary>
        /// <param name = "time">Formatted time.</param>
        /// <param name = "format">Format of the time; its milliseconds may be left out.</param>
        /// <returns>Time in seconds, or NaN when the time does not match the format.</returns>
        public static float FromString(String time, String format) {
            DateTime parsedTime;
            if (!DateTime.TryParseExact(time, format.Replace('f', 'F'), CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedTime))
                return float.NaN;
            return (parsedTime.Hour * 3600) + (parsedTime.Minute * 60) + parsedTime.Second + (parsedTime.Millisecond / 1000.0f);
        }
        /// <summary>
        ///  Formats the time to an approximated miliseconds format.
        /// </summary>
        /// <param name = "time">Given amount of seconds.</param>
        /// <returns>Formatted time.</returns>
        public static String ToString(float time) {
            return ToString(time, true);
        }
        /// <summary>
        ///  Formats the time to an approximated miliseconds format.
        /// </summary>
        /// <param name = "time">Given amount of seconds.</param>
        /// <returns>Formatted time.</returns>
        public static String ToString(float time, bool showMilliseconds) {
            if (float.IsInfinity(time)) {
                return "Infinity";
            }
            if (float.IsNaN(time) || time < 0) {
                return "Undefined";
            }

            int t_Seconds = (int)time;
            int t_Hours = t_Seconds / 3600;
            int t_Minutes = (t_Seconds - (t_Hours * 3600)) / 60;

            int t_DispSeconds = t_Seconds % 60;

            StringBuilder t_Sb = new StringBuilder();

            if (t_Hours < 10)
                t_Sb.Append("0");

            t_Sb.Append(t_Hours).Append(":");

            if (t_Minutes < 10)
                t_Sb.Append("0");

            t_Sb.Append(t_Minutes).Append(":");

            if (t_DispSeconds < 10)
                t_Sb.Append("0");

            t_Sb.Append(t_DispSeconds);

            if (showMilliseconds) {
                t_Sb.Append(".");

                int t_Milliseconds = ((int)(time * 1000)) % 1000;
                if (t_Milliseconds < 100) {
                    t_Sb.Append("0");
                    if (t_Milliseconds < 10)
                        t_Sb.Append("0");
                }
                t_Sb.Append(t_Milliseconds);
            }

            return t_Sb.ToString();
        }
    }
}
