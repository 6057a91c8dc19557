/*
 * Holds one element's edge-load maxima split by line index, with at most one LineIndexMaximumForce
 * per index; AddForce reuses a matching entry or creates, fills and appends a new one.
 * MaximumTension and MaximumCompression pick the largest record across all lines, using however
 * GuidValue compares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Math;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;

namespace PrefabPrint.Print.Drawing.Storey.Loads.Maximum
{
    public class ShellMaximumForce
    {
        public Guid ElementGuid { get; set; }
        public IList<LineIndexMaximumForce> LineValues { get; } = new List<LineIndexMaximumForce>();

        public void AddForce(ILineLoad3D lineLoad3D, int lineIndex, Guid loadCombinationGuid)
        {
            var lineIndexMaximumForce = LineValues.FirstOrDefault(x => x.LineIndex == lineIndex);
            if (lineIndexMaximumForce != null)
            {
                lineIndexMaximumForce.AddForce(lineLoad3D, loadCombinationGuid);
                return;
            }

            // The entry is filled before it is appended, so each entry added here already carries
            // one force.
            var lineIndexMaximumForceNew = new LineIndexMaximumForce
            {
                LineIndex = lineIndex
            };
            lineIndexMaximumForceNew.AddForce(lineLoad3D, loadCombinationGuid);
            LineValues.Add(lineIndexMaximumForceNew);
        }

        public GuidValue MaximumTension() =>
            LineValues.Max(z => z.AbsoluteTension);

        public GuidValue MaximumCompression() =>
            LineValues.Max(z => z.AbsoluteCompression);
    }
}
