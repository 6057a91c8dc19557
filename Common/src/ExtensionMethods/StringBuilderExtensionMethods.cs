/*
 * Trims the trailing line from a StringBuilder in place and returns the same builder so calls can
 * be chained.
 */
using System;
using System.Linq;
using System.Text;

namespace Common.ExtensionMethods
{
    public static class StringBuilderExtensionMethods
    {
        public static StringBuilder RemoveLastLine(this StringBuilder sb)
        {
            for (var i = sb.Length - 1; i >= 0; i--)
            {
                // Scanning backwards, the first character found in Environment.NewLine marks the
                // cut. That character and everything after it are removed, and text with no
                // newline is left unchanged.
                if (!Environment.NewLine.Contains(sb[i]))
                {
                    continue;
                }

                sb.Remove(i, sb.Length - i);
                return sb;
            }

            return sb;
        }

        public static StringBuilder RemoveLastNonEmptyLine(this StringBuilder sb)
        {
            if (1 < sb.Length)
            {
                int i;

                // Steps back over newlines that sit exactly at the end position. For "a\nb\n\n", j
                // moves from 4 to 3 to 2, and then i = 1, so the result is "a".
                for (var j = sb.Length - 1; (i = j < 0 ? -1 : sb.ToString().LastIndexOf("\n", j, StringComparison.Ordinal)) == j; j = i - 1)
                {
                }

                if (i >= 0)
                {
                    sb.Remove(i, sb.Length - i);
                }
            }

            return sb;
        }
    }
}
