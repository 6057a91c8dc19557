/*
 * Routes both end values of a line load into the compression or tension record for one line index,
 * each tagged with the load combination's Guid. Start and end are handled independently, so one
 * load can feed both records: a start of -3 and an end of 2 send 3 to compression and 2 to
 * tension.
 */
using System;
using Common.Math;
using Domain.Models.Dimension.Loads.LineLoad;

namespace PrefabPrint.Print.Drawing.Storey.Loads.Maximum
{
    public class LineIndexMaximumForce
    {
        public int LineIndex { get; set; }
        public GuidValue AbsoluteCompression { get; } = new();
        public GuidValue AbsoluteTension { get; } = new();

        public void AddForce(ILineLoad3D lineLoad3D, Guid loadCombinationGuid)
        {
            AddStartValue(lineLoad3D, loadCombinationGuid);
            AddEndValue(lineLoad3D, loadCombinationGuid);
        }

        private void AddStartValue(ILineLoad3D lineLoad3D, Guid loadCombinationGuid)
        {
            if (lineLoad3D.StartValue < 0)
            {
                AbsoluteCompression.GetMaximum(loadCombinationGuid, Math.Abs(lineLoad3D.StartValue));
            }
            else
            {
                // Zero and positive values are passed unchanged, which already equals their
                // magnitude.
                AbsoluteTension.GetMaximum(loadCombinationGuid, lineLoad3D.StartValue);
            }
        }

        private void AddEndValue(ILineLoad3D lineLoad3D, Guid loadCombinationGuid)
        {
            if (lineLoad3D.EndValue < 0)
            {
                AbsoluteCompression.GetMaximum(loadCombinationGuid, Math.Abs(lineLoad3D.EndValue));
            }
            else
            {
                AbsoluteTension.GetMaximum(loadCombinationGuid, lineLoad3D.EndValue);
            }
        }
    }
}
