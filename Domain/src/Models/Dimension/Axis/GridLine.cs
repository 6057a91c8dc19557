/*
 * Holds a grid line's two end points and derives from them its label, direction, horizontal
 * normal, vertical plane and 3D line. The label joins an optional prefix with Id as either a
 * number or letters, and the plane and line are built on GetDirection.
 */
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.Axis;
using System;

namespace Domain.Models.Dimension.Axis
{
    public class GridLine : GridLineDto, IGridLine, IModel, IPlaneExtension, IDto<GridLineDto>
    {
        public GridLine() { }

        public GridLine(GridLineDto dto)
        {
            Guid = dto.Guid;
            Id = dto.Id;
            IdIsLetter = dto.IdIsLetter;
            Prefix = dto.Prefix;
            StartPoint = dto.StartPoint;
            EndPoint = dto.EndPoint;
        }

        // GridLineのID返し
        public string GetGridLineName()
        {
            // A null or empty prefix adds no dot; otherwise, for example, Prefix "X" with Id 3
            // gives "X.3".
            var name = (string.IsNullOrEmpty(Prefix)) ? "" : Prefix + ".";

            if (IdIsLetter)
            {
                return name + IdToLetters(Id);
            }
            else
            {
                return name + Id.ToString();
            }
        }

        //Vector返し
        public Point3D GetDirection() => new Point3D(EndPoint.DeepCopy().Subtract(StartPoint));

        //NormalVector返し
        public Point3D GetNormalVector() => GetDirection().CrossProduct(new Point3D(0, 0, 1)).ConvertToUnitVector();

        //Plane返し
        public Plane GetPlane() => Plane.NewPlane().PointOnPlane(new Point3D(StartPoint)).NormalVector(GetNormalVector().DeepCopy());

        //Line3D返し
        public Line3D GetLine() => Line3D.NewLine().StartPoint(new Point3D(StartPoint)).Direction(GetDirection());

        /// <summary>
        /// Returns this same object typed as its base, so changes made through the result change
        /// this grid line.
        /// </summary>
        public GridLineDto ConvertToDto() => this;

        //IdToLetters(int id)の変換メソッド
        private static string IdToLetters(int id)
        {
            var letters = string.Empty;

            // Subtracting before each digit makes this a base-26 count with no zero digit: 1→"A",
            // 26→"Z", 27→"AA", and 28 gives 'B' then 'A', read as "AB". Zero or negative Id yields
            // an empty string.
            while ((id -= 1) >= 0)
            {
                // Each new letter is the next more significant digit, so it is prepended.
                letters = (char)('A' + id % 26) + letters;
                id /= 26;
            }

            return letters;
        }
    }
}
