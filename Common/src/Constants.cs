namespace Common
{
    /// <summary>
    /// Angles used when arcs are split into quarter turns.
    /// </summary>
    public static class Constants
    {
        public const double HalfPI = System.Math.PI / 2;
    }
}
