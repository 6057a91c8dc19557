/*
 * Declares append operations for plain text, numbers, sub- and superscripts, math and points, each
 * returning TBuilder so calls chain on the same builder.
 */
using System.Text;
using FluentPDF.Common;

namespace FluentPDF.Text.Regular
{
    /// <summary>
    /// Because TBuilder is marked out, an IAppendText of a derived builder type can be used where
    /// one of a base builder type is expected.
    /// </summary>
    public interface IAppendText<out TBuilder>: IFluentInterface
    {
        TBuilder Append(string text);
        TBuilder AppendSubScript(string text);
        TBuilder AppendSuperScript(string text);
        TBuilder Append(double value);
        TBuilder Append(StringBuilder stringBuilder);
        TBuilder AppendLine();
        TBuilder AppendLine(string text);
        TBuilder AppendLine(double value);
        TBuilder AppendEqual();
        TBuilder AppendMath(string text);
        TBuilder AppendMathSubscript(string text);
        TBuilder AppendMathSuperscript(string text);
        TBuilder AppendPointInParentheses(double x, double y);
        /// <summary>
        /// This overload differs from the one above only by the extra unit string.
        /// </summary>
        TBuilder AppendPointInParentheses(double x, double y, string unit);
    }
}
