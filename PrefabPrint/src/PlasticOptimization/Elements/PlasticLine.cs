/*
 * Wraps one 3D line segment of a plastic optimization model that is tied to an OR-Tools linear
 * solver. It keeps the segment's geometry, local-to-global rotation, start offset, section number
 * and support flag. It implements the geometry interfaces so shared extension methods, such as
 * length and bounding-box tests, work on it directly. At construction it builds a Resultant3D from
 * the segment length, start and rotation, plus a converter over that same resultant. The converter
 * later turns the resultant into a force distribution, using the edge limit returned by
 * GetPlasticEdgeLimit.
 */
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Math;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Utilization;

namespace PrefabPrint.PlasticOptimization.Elements
{
    public class PlasticLine : ILineSegment3DExtension, ILine3DExtensions, IDirection3D, IBox3DExtension
    {
        protected readonly Solver Solver;
        protected readonly int UniqueId;
        protected string VertexId;
        public IEdgeConnection EdgeConnection { get; }
        protected readonly LineSegment3D LineSegment;
        protected readonly Matrix3X3 LocalToGlobalRotation;
        protected readonly Point3D Center;
        public double Start { get; }
        private readonly int sectionNumber;
        private readonly bool isSupport;

        public PlasticLine(
            Solver solver,
            int uniqueLineSupportId,
            IEdgeConnection edgeConnection,
            double start,
            LineSegment3D lineSegment,
            Matrix3X3 localToGlobalRotation,
            int sectionNumber,
            bool isSupport)
        {
            Solver = solver;
            UniqueId = uniqueLineSupportId;
            EdgeConnection = edgeConnection;
            Start = start;
            LineSegment = lineSegment;
            LocalToGlobalRotation = localToGlobalRotation;
            this.sectionNumber = sectionNumber;
            this.isSupport = isSupport;
            Center = lineSegment.GetCenter();
            // The resultant must exist before the converter is built, because the converter is
            // given this instance along with the same length and start.
            Resultant = new Utilization.Resultant.Resultant3D(LineSegment.GetLength(), start, localToGlobalRotation);
            Resultant3DToDistributionConverter = new Utilization.Resultant.Services.Resultant3DToDistributionConverter(Resultant,
                LineSegment.GetLength(), start);
        }

        public Utilization.Resultant.Resultant3D Resultant { get; protected set; }
        public Utilization.Variables.Edge.EdgeVariables EdgeVariables { get; protected set; }

        /// <summary>
        /// The base returns null, so unless a subclass overrides this, the converter in
        /// GetForceDistribution receives no edge limit.
        /// </summary>
        public virtual IEdgeForce3D GetPlasticEdgeLimit()
        {
            return null;
        }

        public bool IsSupport()
        {
            return isSupport;
        }

        public string GetVertexId()
        {
            return VertexId;
        }

        public int GetSectionNumber()
        {
            return sectionNumber;
        }


        public Point3D GetCenter()
        {
            return Center;
        }

        public int GetUniqueId()
        {
            return UniqueId;
        }

        public Point3D Get3DDirection()
        {
            return LineSegment.Get3DDirection();
        }

        public Line3D Get3DLine()
        {
            return LineSegment.Get3DLine();
        }

        public LineSegment3D Get3DLineSegment()
        {
            return LineSegment;
        }

        public BoundingBox3D GetBoundingBox3D()
        {
            // A new box is built on each call from the two endpoints, so it always matches the
            // stored segment.
            return new BoundingBox3D(LineSegment.Point1, LineSegment.Point2);
        }

        protected readonly Utilization.Resultant.Services.Resultant3DToDistributionConverter Resultant3DToDistributionConverter;

        public Matrix3X3 GetMatrix3X3()
        {
            return LocalToGlobalRotation;
        }

        public Quaternion GetQuaternion()
        {
            // The rotation matrix is converted to a quaternion on every call rather than cached.
            return LocalToGlobalRotation.ConvertTransformationMatrixToQuaternion();
        }

        public ForceDistribution GetForceDistribution()
        {
            // EdgeVariables is not assigned anywhere in this class. While it is null, an empty
            // distribution is returned instead of asking the converter for one.
            if (EdgeVariables is null)
            {
                return new ForceDistribution();
            }
            return Resultant3DToDistributionConverter.GetForceDistribution(GetPlasticEdgeLimit());
        }
    }
}
