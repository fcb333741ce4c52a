// Stand-in for the SunnyUI control library (not served by any registry here): only the members this program calls.
using System;

namespace Sunny.UI
{
    /// <summary>String helpers.</summary>
    public static class StringEx
    {
        /// <summary>Parses s as a number in the current culture; defaultValue when s is null or not a number.</summary>
        public static double ToDouble(string s, double defaultValue = 0)
        {
            return double.TryParse(s, out double value) ? value : defaultValue;
        }

        /// <summary>True when s is null or "".</summary>
        public static bool IsNullOrEmpty(string s)
        {
            return string.IsNullOrEmpty(s);
        }

        /// <summary>Splits s at each occurrence of separator; an empty array for a null s.</summary>
        public static string[] Split(string s, string separator, bool removeEmptyEntries)
        {
            if (s == null)
            {
                return new string[0];
            }

            StringSplitOptions options = removeEmptyEntries ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None;
            return s.Split(new[] { separator }, options);
        }
    }
}
