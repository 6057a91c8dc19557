using System;
using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;
using Common.Interfaces;

namespace Common.ExtensionMethods
{
    /// <summary>
    /// General helpers, also used as static methods (using static).
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Rounds to the given number of decimals, halves to even (Math.Round).
        /// </summary>
        public static double Round(this double value, int order = 6)
        {
            return System.Math.Round(value, order);
        }

        /// <summary>
        /// Rounds to the nearest multiple of the tolerance, so values within it mostly tie.
        /// </summary>
        public static double Round(this double value, double tolerance)
        {
            return System.Math.Round(value / tolerance) * tolerance;
        }

        /// <summary>
        /// Rounds to the given number of significant digits for |value| &gt;= 1 (1234.567 with 3
        /// gives 1235, its integer digits are kept); smaller values to that many decimals.
        /// </summary>
        public static double RoundToDecisive(this double value, int decisiveNumbers = 6)
        {
            var magnitude = 1 <= System.Math.Abs(value) ? System.Math.Round(System.Math.Abs(value), 0).ToString().Length : 0;
            return System.Math.Round(value, System.Math.Max(0, decisiveNumbers - magnitude));
        }

        /// <summary>
        /// The text with its first letter in upper case; null or empty is returned as it is.
        /// </summary>
        public static string UppercaseFirst(this string text)
        {
            return string.IsNullOrEmpty(text) ? text : char.ToUpper(text[0]) + text.Substring(1);
        }

        /// <summary>
        /// Texts longer than maximumLength are cut and end with "...", keeping maximumLength
        /// characters in all.
        /// </summary>
        public static string AbbreviationLongString(this string text, int maximumLength)
        {
            if (text == null || text.Length <= maximumLength)
                return text;

            return text.Substring(0, System.Math.Max(0, maximumLength - 3)) + "...";
        }

        /// <summary>
        /// The first item of each key, in the order the items come.
        /// </summary>
        public static IEnumerable<T> Distinct<T, TKey>(this IEnumerable<T> items, Func<T, TKey> keySelector)
        {
            return items.GroupBy(keySelector).Select(group => group.First());
        }

        /// <summary>
        /// A new list holding a deep copy of each item, in the same order.
        /// </summary>
        public static List<T> DeepCopy<T>(this IEnumerable<T> items) where T : ICloneable<T>
        {
            return items.Select(item => item.DeepCopy()).ToList();
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        /// <summary>
        /// One line per item: its GetStringMessage when it has one, else its ToString.
        /// </summary>
        public static string GetStringMessage<T>(this IEnumerable<T> items)
        {
            return string.Join(Environment.NewLine, items.Select(x => x is IStringConverter converter ? converter.GetStringMessage() : x?.ToString()));
        }
    }
}
