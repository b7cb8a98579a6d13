using System;
using System.Configuration;

namespace GALRIVAN.Commons
{
    /// <summary>
    /// Shared helpers for settings and dates.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Reads a value from the application's appSettings; null where the key is not set.
        /// </summary>
        public static string GetAppKey(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// Reads a date written in the current culture; text that is no date throws.
        /// </summary>
        public static DateTime ParseDateTime(string text)
        {
            return DateTime.Parse(text);
        }

        public static string StringDate(DateTime date, string format)
        {
            return date.ToString(format);
        }
    }
}
