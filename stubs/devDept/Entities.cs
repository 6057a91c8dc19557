// Stands in for devDept Eyeshot (devDept.Eyeshot.Entities): entities keep what they are given
// (layer, colour, visibility, selection, position) and hold no mesh: nothing is drawn.
using System.Collections.Generic;
using System.Drawing;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public enum colorMethodType { byLayer, byEntity, byParent }

    public enum textureMappingType { Cubic }

    public abstract class Entity
    {
        public string LayerName { get; set; }
        public virtual bool Visible { get; set; } = true;
        public virtual bool Selected { get; set; }
        public bool Selectable { get; set; } = true;
        public Color Color { get; set; }
        public colorMethodType ColorMethod { get; set; }
        public colorMethodType LineTypeMethod { get; set; }
        public string LineTypeName { get; set; }
        public string MaterialName { get; set; }
        public object EntityData { get; set; }
        /// <summary>Null: the stand-in computes no bounding boxes.</summary>
        public Point3D BoxMax => null;

        /// <summary>
        /// The base does nothing here, so entities that keep no points (Circle, Arc, Region, Solid,
        /// Mesh) stay put when translated or rotated, whereas Eyeshot moves their geometry.
        /// </summary>
        public virtual void TransformBy(Transformation transformation) { }

        public void Translate(double dx, double dy, double dz) => TransformBy(Transformation.Translation(dx, dy, dz));
        public void Translate(Vector3D delta) => Translate(delta.X, delta.Y, delta.Z);
        public void Rotate(double angle, Vector3D axis) => Rotate(angle, axis, Point3D.Origin);
        public void Rotate(double angle, Vector3D axis, Point3D center) => TransformBy(Transformation.Rotation(angle, axis, center));
    }

    public class BlockReference : Entity
    {
        public BlockReference(Point3D insertionPoint, string blockName, double rotation)
            : this(insertionPoint.X, insertionPoint.Y, insertionPoint.Z, blockName, 1, 1, 1, rotation) { }

        /// <summary>
        /// The scale factors and the rotation are dropped, whereas Eyeshot's BlockReference keeps
        /// them.
        /// </summary>
        public BlockReference(double x, double y, double z, string blockName, double scaleX, double scaleY, double scaleZ, double rotation)
        {
            InsertionPoint = new Point3D(x, y, z);
            BlockName = blockName;
        }

        public string BlockName { get; set; }
        public Point3D InsertionPoint { get; }

        public override void TransformBy(Transformation transformation) => InsertionPoint.TransformBy(transformation);
    }

    public class Text : Entity
    {
        public enum alignmentType { BottomLeft, BottomCenter, MiddleCenter }

        /// <summary>
        /// The text string and the height are not kept, whereas Eyeshot's Text stores both.
        /// </summary>
        public Text(Plane plane, Point3D insertionPoint, string textString, double height, alignmentType alignment = alignmentType.BottomLeft)
        {
            Plane = plane;
            InsertionPoint = insertionPoint;
            Alignment = alignment;
        }

        public Plane Plane { get; }
        public Point3D InsertionPoint { get; }
        public alignmentType Alignment { get; set; }
        public bool Billboard { get; set; }

        public override void TransformBy(Transformation transformation)
        {
            Plane.TransformBy(transformation);
            InsertionPoint.TransformBy(transformation);
        }
    }

    /// <summary>A line, arc, circle or a composite of them.</summary>
    public interface ICurve
    {
    }

    public class Line : Entity, ICurve
    {
        public Line(Point3D start, Point3D end) { StartPoint = start; EndPoint = end; }

        public Line(Plane plane, Point2D start, Point2D end) : this(plane.PointAt(start.X, start.Y), plane.PointAt(end.X, end.Y)) { }

        public Point3D StartPoint { get; }
        public Point3D EndPoint { get; }

        public override void TransformBy(Transformation transformation)
        {
            StartPoint.TransformBy(transformation);
            EndPoint.TransformBy(transformation);
        }
    }

    public class Circle : Entity, ICurve
    {
        /// <summary>
        /// The plane, centre and radius are all dropped, whereas Eyeshot's Circle keeps them.
        /// </summary>
        public Circle(Plane plane, Point3D center, double radius)
        {
        }
    }

    public class Arc : Entity, ICurve
    {
        public Arc(Plane plane, Point2D center, Point2D start, Point2D end)
        {
            Domain = new Interval(0, System.Math.Atan2(end.Y - center.Y, end.X - center.X) - System.Math.Atan2(start.Y - center.Y, start.X - center.X));
        }

        public Interval Domain { get; set; }
    }

    public class CompositeCurve : Entity, ICurve
    {
        public CompositeCurve(IEnumerable<ICurve> curves) => CurveList = new List<ICurve>(curves);

        public List<ICurve> CurveList { get; }

        public override void TransformBy(Transformation transformation)
        {
            foreach (var curve in CurveList)
                (curve as Entity)?.TransformBy(transformation);
        }
    }

    public class Region : Entity
    {
        /// <summary>
        /// The contour is dropped, and extruding gives an empty Solid, whereas Eyeshot builds the
        /// extruded shape.
        /// </summary>
        public Region(CompositeCurve contour) { }

        public Solid ExtrudeAsSolid(Vector3D amount, double tolerance) => new Solid();
    }

    /// <summary>A solid without geometry: a boolean gives a solid with the first solid's layer, colour,
    /// material and data, as there is no shape to cut or join.</summary>
    public class Solid : Entity
    {
        public static Solid CreateBox(double width, double depth, double height) => new Solid();
        public static Solid CreateCylinder(double radius, Point3D start, Point3D end, int slices) => new Solid();
        public static Solid[] Union(Solid a, Solid b, double tolerance) => new[] { a.Copy() };

        public Solid Cut(Solid other) => Copy();
        public List<Solid> CutToMultiple(Solid other) => new List<Solid> { Copy() };
        public void CutBy(Plane plane) { }
        public void ApplyTextureMapping(textureMappingType type, double scaleU, double scaleV) { }

        private Solid Copy() => (Solid)MemberwiseClone();
    }

    public class Mesh : Entity
    {
        public enum normalAveragingType { None }

        public normalAveragingType NormalAveragingMode { get; set; }
        public Point3D[] Vertices { get; set; }
        public IndexTriangle[] Triangles { get; set; }

        public Solid ConvertToSolid() => new Solid();
    }

    /// <summary>The result of a loft through curves.</summary>
    public class Solid3D
    {
        public static Solid3D Loft(ICurve[] curves, int degree, bool closeStart, bool closeEnd, bool periodic, double tolerance) => new Solid3D();

        public Solid ConvertToSolid(int slicesU, int slicesV) => new Solid();
    }
}
