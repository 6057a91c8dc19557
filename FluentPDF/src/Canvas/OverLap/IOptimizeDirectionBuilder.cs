namespace FluentPDF.Canvas.OverLap
{
    /// <summary>
    /// Restricts how overlap removal may move an object; several locks may be combined.
    /// </summary>
    public interface IOptimizeDirectionBuilder<out TBuilder>
    {
        /// <summary>
        /// Lock the object movement, so that it will try to move it 
        /// away in the wanted direction and negative direction.
        /// </summary>
        /// <returns></returns>
        TBuilder LockNegativeX();

        /// <summary>
        /// Lock the object movement, so that it will try to move it 
        /// away in the wanted direction and negative direction.
        /// </summary>
        /// <returns></returns>
        TBuilder LockPositiveX();

        /// <summary>
        /// Lock the object movement, so that it will try to move it 
        /// away in the wanted direction and negative direction.
        /// </summary>
        /// <returns></returns>
        TBuilder LockNegativeY();

        /// <summary>
        /// Lock the object movement, so that it will try to move it 
        /// away in the wanted direction and negative direction.
        /// </summary>
        /// <returns></returns>
        TBuilder LockPositiveY();
    }
}
