using System.Collections.Generic;
using FluentPDF.Common;
using FluentPDF.Mathematical.Spline;

namespace FluentPDF.Mathematical.Converter
{
    internal class SplineFunctionToBezierCurveConverter
    {
        private readonly double splineValue2;
        private readonly double splineValue1;
        private readonly double x0;
        private readonly double x1;
        private readonly double x2;
        private readonly double x3;
        private readonly double y0;
        private double y2;
        private readonly double y3;

        public SplineFunctionToBezierCurveConverter(SplineFunction splineFunction)
        {
            x0 = splineFunction.XMin;
            y0 = splineFunction.GetYAt(x0);
            x3 = splineFunction.XMax;
            y3 = splineFunction.GetYAt(x3);
            x1 = OneThird();
            x2 = TwoThird();
            splineValue1 = splineFunction.GetYAt(x1);
            splineValue2 = splineFunction.GetYAt(x2);
        }

        public IEnumerable<PdfPoint> GetControlPoints()
        {
            y2 = GetY2();
            var y1 = GetY1();
            return new List<PdfPoint>
            {
                new PdfPoint(x0, y0),
                new PdfPoint(x1, y1),
                new PdfPoint(x2, y2),
                new PdfPoint(x3, y3)
            };
        }

        private double OneThird()
        {
            return 1.0 / 3.0 * (2 * x0 + x3);
        }

        private double TwoThird()
        {
            return 1.0 / 3.0 * (x0 + 2 * x3);
        }

        private double GetY2()
        {
            return (27 * (splineValue2 - splineValue1 / 2) + 3 * y0 - 7.5 * y3) / 9;
        }

        private double GetY1()
        {
            return (splineValue1 * 27 - y3 - 8 * y0 - 6 * y2) / 12;
        }
    }
}
