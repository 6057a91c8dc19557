using System;
using System.Collections.Generic;

namespace Domain.Services.Storey
{
    /// <summary>
    /// ListOnStorey: Is the element inside the storey location?
    /// </summary>
    /// <typeparam name="T">Element type</typeparam>
    public interface IListOnStorey<out T>
    {
        /// <summary>
        /// Items of type T inside the storey with the given guid.
        /// </summary>
        IEnumerable<T> GetAllOnStorey(Guid storeyGuid);
    }
}
