/*
 * Collects text in one StringBuilder for a fluent builder of type TBuilder, returning that builder
 * from every append so that calls chain. Numbers are formatted through the document's decimal
 * settings. Several methods move characters into other Unicode ranges by adding a fixed amount to
 * each UTF-16 code unit. SetBuilder must be called before any append, or the appends return the
 * default of TBuilder; the numeric appends also need PdfBuilder to be set.
 */
using System;
using System.Text;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Text.Regular;

namespace FluentPDF.Text.Unicode
{
    internal class UnicodeTextBuilder<TBuilder> : IGetText, IFluentInterface, IAppendText<TBuilder>, IClear
    {
        private readonly StringBuilder stringBuilder = new StringBuilder();
        protected IPdfBuilder PdfBuilder;
        private TBuilder builder;

        internal void SetBuilder(TBuilder inputBuilder)
        {
            builder = inputBuilder;
        }

        public TBuilder Append(string text)
        {
            stringBuilder.Append(text);
            return builder;
        }

        public TBuilder Append(double value)
        {
            stringBuilder.Append(PdfBuilder.Settings.Decimal.ConvertValue(value));
            return builder;
        }

        public TBuilder Append(StringBuilder inputStringBuilder)
        {
            stringBuilder.Append(inputStringBuilder);
            return builder;
        }

        public TBuilder AppendSubScript(string text)
        {
            // Encoding.Unicode is little-endian UTF-16, so odd indexes hold each code unit's high
            // byte. Adding 48 to it adds 48 × 256 to the code unit, so U+0041 becomes U+3041. A
            // high byte that passes 255 wraps without an exception, and surrogate halves are
            // shifted separately.
            var bytes = Encoding.Unicode.GetBytes(text);
            for (var i = 1; i < bytes.Length; i += 2) bytes[i] += 48;
            stringBuilder.Append(Encoding.Unicode.GetString(bytes));
            return builder;
        }

        public TBuilder AppendSuperScript(string text)
        {
            var bytes = Encoding.Unicode.GetBytes(text);
            // The same shift with 64 in the high byte, adding 64 × 256 to each code unit.
            for (var i = 1; i < bytes.Length; i += 2) bytes[i] += 64;
            stringBuilder.Append(Encoding.Unicode.GetString(bytes));
            return builder;
        }

        public TBuilder AppendLine()
        {
            stringBuilder.AppendLine();
            return builder;
        }

        public TBuilder AppendLine(string text)
        {
            stringBuilder.AppendLine(text);
            return builder;
        }

        public TBuilder AppendLine(double value)
        {
            stringBuilder.AppendLine(PdfBuilder.Settings.Decimal.ConvertValue(value));
            return builder;
        }

        public TBuilder AppendEqual()
        {
            stringBuilder.Append(" = ");
            return builder;
        }

        public TBuilder AppendMath(string text)
        {
            var bytes = Encoding.Unicode.GetBytes(text);
            // The same shift with 80 in the high byte.
            for (var i = 1; i < bytes.Length; i += 2) bytes[i] += 80;
            stringBuilder.Append(Encoding.Unicode.GetString(bytes));
            return builder;
        }

        public TBuilder AppendMathSubscript(string text)
        {
            var bytes = Encoding.Unicode.GetBytes(text);
            // The same shift with 96 in the high byte.
            for (var i = 1; i < bytes.Length; i += 2) bytes[i] += 96;
            stringBuilder.Append(Encoding.Unicode.GetString(bytes));
            return builder;
        }

        public TBuilder AppendMathSuperscript(string text)
        {
            var bytes = Encoding.Unicode.GetBytes(text);
            // The same shift with 112 in the high byte.
            for (var i = 1; i < bytes.Length; i += 2) bytes[i] += 112;
            stringBuilder.Append(Encoding.Unicode.GetString(bytes));
            return builder;
        }

        public TBuilder AppendPointInParentheses(double x, double y)
        {
            // Both coordinates use the same decimal formatting and are joined by " ; " inside
            // parentheses.
            Append("(" + PdfBuilder.Settings.Decimal.ConvertValue(x) + " ; "
                 + PdfBuilder.Settings.Decimal.ConvertValue(y) + ")");
            return builder;
        }

        public TBuilder AppendPointInParentheses(double x, double y, string unit)
        {
            Append("(" + PdfBuilder.Settings.Decimal.ConvertValue(x) + " " + unit + " ; "
                 + PdfBuilder.Settings.Decimal.ConvertValue(y) + " " + unit + ")");
            return builder;
        }

        public StringBuilder GetStringBuilder()
        {
            // Returns the live buffer, so any edit made through it changes what GetText returns.
            return stringBuilder;
        }

        public string GetText()
        {
            return stringBuilder.ToString();
        }

        public void Clear()
        {
            stringBuilder.Clear();
        }

        public PdfPoint GetTextSize(float fontSize)
        {
            // Measures all of the accumulated text, not only the latest append.
            return Conversion.GetTextSize(GetText(), fontSize);
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
