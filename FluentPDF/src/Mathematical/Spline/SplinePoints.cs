using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common;

namespace FluentPDF.Mathematical.Spline
{
    internal class SplinePoints
    {
        public List<PdfPoint> Points { get; }

        public SplinePoints(IEnumerable<PdfPoint> pointsForSpline)
        {
            Points = pointsForSpline.OrderBy(x => x.GetX()).ToList();
            RemoveDuplicates();

            if (Points.Count < 2)
                throw new Exception("Not enough points");
        }

        private void RemoveDuplicates()
        {
            for (var i = 0; i < Points.Count - 1; i++)
            {
                var point = Points[i];
                var next = Points[i + 1];
                var delta = Math.Abs(point.GetX() - next.GetX());

                if (!(delta < Math.Pow(10, -9)))
                    continue;
                var deltaY = Math.Abs(point.GetY() - next.GetY());
                if (deltaY < Math.Pow(10, -9))
                {
                    Points.RemoveAt(i);
                    i--;
                }
                else
                {
                    throw new Exception("Same X values but different Y");
                }
            }
        }
    }
}
