namespace Common.ExtensionMethods
{
    public static class SignExtensionMethods
    {
        /// <summary>
        /// True unless one value is positive and the other negative; zero has either sign.
        /// </summary>
        public static bool SameSign(this double value, double other)
        {
            return value * other >= 0;
        }
    }
}
