/*
 * Keeps one solver variable, bounded to 0..100, for each plane, in the same order as the planes
 * list. Each GetVariable overload finds which plane holds a point, a line or a plane, counts that
 * lookup, and returns that plane's variable. SetCoefficients then weights each used variable in
 * the objective by its share of all lookups. It must therefore run after every lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Google.OrTools.LinearSolver;

namespace PrefabPrint.PlasticOptimization.Utilization.Variables
{
    public class PlaneVariableService
    {
        private readonly Solver solver;
        private readonly IList<Plane> planes;
        private readonly IList<double> coefficients = new List<double>();
        private readonly IList<Variable> planeVariables = new List<Variable>();

        public PlaneVariableService(Solver solver, IEnumerable<Plane> planes)
        {
            this.solver = solver;
            // The planes are copied to a list so their indexes stay aligned with the coefficients
            // and planeVariables lists.
            this.planes = planes.ToList();

            for (var i = 0; i < this.planes.Count; i++)
            {
                coefficients.Add(0);
            }

            DefineVariables();
        }

        public Variable GetVariable(Point3D point)
        {
            // The index from IsOnPlaneIndex is used directly; one outside the list's range makes
            // the indexer throw ArgumentOutOfRangeException.
            var index = planes.IsOnPlaneIndex(point);
            coefficients[index]++;
            return planeVariables[index];
        }

        public Variable GetVariable(Line3D line)
        {
            var index = planes.IsOnPlaneIndex(line);
            coefficients[index]++;
            return planeVariables[index];
        }

        public Variable GetVariable(Plane plane)
        {
            var index = planes.IsOnPlaneIndex(plane);
            coefficients[index]++;
            return planeVariables[index];
        }

        public void SetCoefficients()
        {
            var sumCoefficients = coefficients.Sum();

            for (var i = 0; i < planes.Count; i++)
            {
                // Planes that were never looked up get no objective term; for example, counts 3, 1
                // and 0 give weights 0.75 and 0.25, and the third plane is left unset.
                if (0 == coefficients[i]) continue;
                var variable = planeVariables[i];
                solver.Objective().SetCoefficient(variable, coefficients[i] / sumCoefficients);
            }
        }

        private void DefineVariables()
        {
            for (var i = 0; i < planes.Count; i++)
            {
                var variable = solver.MakeNumVar(0, 100, Guid.NewGuid().ToString());
                planeVariables.Add(variable);
            }
        }
    }
}
