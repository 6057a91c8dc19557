using System.Globalization;
using System.Text;

namespace Common.Builders.Math
{
    /// <summary>
    /// Builds a LaTeX math text, e.g. "E" with subscripts "0," and "mean" and the unit " MPa"
    /// gives E_{0,mean}\thinspace\mathrm{ MPa}. Subscripts that follow each other share one
    /// group, and a superscript after a unit raises the unit.
    /// </summary>
    public sealed class MathTextBuilder
    {
        private readonly StringBuilder text = new StringBuilder();
        private readonly StringBuilder subscript = new StringBuilder();

        public MathTextBuilder Append(string value)
        {
            EndSubScript();
            text.Append(value);
            return this;
        }

        public MathTextBuilder Append(double value)
        {
            return Append(value.ToString(CultureInfo.InvariantCulture));
        }

        public MathTextBuilder AppendSubScript(string value)
        {
            subscript.Append(value);
            return this;
        }

        public MathTextBuilder AppendUnit(string unit)
        {
            return Append(@"\thinspace\mathrm{" + unit + "}");
        }

        public MathTextBuilder AppendUnitSuperscript(string superscript)
        {
            return Append("^{" + superscript + "}");
        }

        public MathTextBuilder AppendEqual()
        {
            return Append("=");
        }

        /// <summary>
        /// A line break (\\).
        /// </summary>
        public MathTextBuilder AppendLine()
        {
            return Append(@"\\");
        }

        public string Build()
        {
            EndSubScript();
            return text.ToString();
        }

        private void EndSubScript()
        {
            if (subscript.Length == 0)
                return;

            text.Append("_{").Append(subscript).Append('}');
            subscript.Clear();
        }
    }
}
