using FluentPDF.Common;

namespace FluentPDF.Common.Add
{
    /// <summary>
    /// Not derived from IFluentInterface, unlike its siblings; both overloads return the caller's
    /// builder.
    /// </summary>
    public interface IAddMultiLeader<out TBuilder>
    {
        /// <summary>
        /// Adds a multi leader without a group name; the overload below takes one.
        /// </summary>
        TBuilder AddMultiLeader();
        /// <summary>
        /// Use this if you want to add a MultiLeader to a cell with a group name
        /// </summary>
        /// <param name="groupName">Is the name of your multi leader</param>
        /// <returns></returns>
        TBuilder AddMultiLeader(string groupName);
    }
}
