using System.Collections.Generic;
using Domain.Models.Dimension.Loads.PointLoad;

namespace Domain.Converter.Results
{
    /// <summary>
    /// Service for FEM results
    /// </summary>
    public interface IFEMResults
    {
        /// <summary>
        /// Method for get FEM results from results file
        /// </summary>
        /// <param name="pointLoadsAssignedToElement">point load assigned to element</param>
        void GetFEMResults(IEnumerable<IPointLoad> pointLoadsAssignedToElement);

        /// <summary>
        /// <see cref="GetFEMResults"/>
        /// </summary>
        long GetFileSize();
    }
}
