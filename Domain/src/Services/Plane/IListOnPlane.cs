using System.Collections.Generic;
using Common;
using Common.Geometry;
using Domain.Services.Plane;

namespace Domain.Services.Plane
{
    /// <summary>
    /// ListOnPlane: Is the element inside the plane location?
    /// </summary>
    /// <typeparam name="T">Element type</typeparam>
    public interface IListOnPlane<out T>
    {
        /// <summary>
        /// Items of type T that lie on the given plane.
        /// </summary>
        IEnumerable<T> GetAllOnPlane(Common.Geometry.Plane plane);
    }
}
