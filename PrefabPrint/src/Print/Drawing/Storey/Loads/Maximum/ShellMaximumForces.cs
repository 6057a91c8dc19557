/*
 * Collects ShellMaximumForce entries keyed by the load's AssignedToElementGuid, not by any element
 * passed in. An entry is created the first time a Guid is seen, and later loads are forwarded to
 * it. Lookup is a linear search, and this path adds at most one entry per Guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Loads.LineLoad;

namespace PrefabPrint.Print.Drawing.Storey.Loads.Maximum
{
    public class ShellMaximumForces
    {
        public void AddForce(ILineLoad3D lineLoad3D, int lineIndex, Guid loadCombinationGuid)
        {
            var shellMaximumForce = forces.FirstOrDefault(x => x.ElementGuid == lineLoad3D.AssignedToElementGuid);
            if (shellMaximumForce != null)
            {
                shellMaximumForce.AddForce(lineLoad3D, lineIndex, loadCombinationGuid);
                return;
            }

            var shellMaximumForceNew = new ShellMaximumForce
            {
                ElementGuid = lineLoad3D.AssignedToElementGuid
            };
            shellMaximumForceNew.AddForce(lineLoad3D, lineIndex, loadCombinationGuid);
            forces.Add(shellMaximumForceNew);
        }

        /// <summary>
        /// Returns null for an element with no collected loads, and callers treat that as nothing
        /// to draw.
        /// </summary>
        public ShellMaximumForce GetShellMaximumForce(Guid elementGuid) =>
            forces.FirstOrDefault(x => x.ElementGuid == elementGuid);

        private readonly List<ShellMaximumForce> forces = new();
    }
}
