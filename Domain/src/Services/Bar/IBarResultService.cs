/*
 * Gives bar results for normal force, shear in Y and Z, torsion, and moments about Y and Z, each
 * as a sequence of BarResult sequences.
 */
using Domain.Models.Dimension.BarResult;
using System.Collections.Generic;

namespace Domain.Services.Bar
{
    public interface IBarResultService
    {
        IEnumerable<IEnumerable<BarResult>> GetNormalForces();

        IEnumerable<IEnumerable<BarResult>> GetShearForceInY();
        IEnumerable<IEnumerable<BarResult>> GetShearForceInZ();

        IEnumerable<IEnumerable<BarResult>> GetTorsionalMoment();

        IEnumerable<IEnumerable<BarResult>> GetMomentAroundY();
        IEnumerable<IEnumerable<BarResult>> GetMomentAroundZ();
    }
}
