/*
 * Single shared placeholder, reached through Value, that prints and converts to the string
 * "<None>"; the private constructor prevents other instances.
 */
namespace PribeDex.Eyeshot_src.Types
{
    public sealed class NoneValue
    {
        public static implicit operator string(NoneValue value)
        {
            return value.ToString();
        }

        public override string ToString()
        {
            return "<None>";
        }

        public static NoneValue Value { get; } = new NoneValue();

        private NoneValue() { }
    }
}
