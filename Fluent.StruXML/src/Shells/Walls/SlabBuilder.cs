/*
 * Fills in one slab part through a fixed chain of calls. The order is: material GUID, thickness,
 * placement, local X and Y axes, outer contour with optional holes, then alignment and orthotropy,
 * and finally a return to the root builder. Contours are collected in local 2D coordinates.
 * BuildGeometry drops empty contours, converts every edge to global coordinates using a quaternion
 * built from the local axes plus the placement, and stores the net centroid as Local_pos. The
 * quaternion and placement fields are set during the chain and read in BuildGeometry, so the axes
 * and placement must be set before geometry is built.
 */
using System.Collections.Generic;
using System.Linq;
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Contour;
using Fluent.StruXML.Shells.Geometry;

namespace Fluent.StruXML.Shells.Walls
{
    public class SlabBuilder : ISlab,
        IMaterialGuidBuilder<IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>>>,
        IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>>,
        IFluentInterface,
        IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>,
        ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>,
        ILocalYBuilder<IOuterGeometry<ISlabBuilder>>,
        IOuterGeometry<ISlabBuilder>,
        IHoleBuilder<ISlabBuilder>,
        ISlabBuilder,
        IAlignmentBuilder<ISlabBuilder>
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly PribeDex.Interop.StruXml.Data.Slab_part_type slabPartType;
        /// <summary>
        /// Built in SetLocalY from both local axes, and used to rotate every converted edge and the
        /// centroid.
        /// </summary>
        private Quaternion quaternion;
        private Point3D placement;
        private Point3D localX;
        private Point3D localY;
        /// <summary>
        /// The first entry is the outer contour, and any later entries are holes. Area and
        /// StaticalMoment depend on that order.
        /// </summary>
        private readonly IList<Contour> contours = new List<Contour>();

        public SlabBuilder(IFluentStruXML fluentStruXML, PribeDex.Interop.StruXml.Data.Slab_part_type slabPartType)
        {
            this.fluentStruXML = fluentStruXML;
            this.slabPartType = slabPartType;
        }

        public IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>>> SetMaterialGuid(System.Guid materialGuid)
        {
            slabPartType.Complex_material = materialGuid.ToString();
            return this;
        }

        public IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>>> SetThickness(double thickness)
        {
            // A single thickness value, placed at the origin for now. SetPlacement moves this
            // entry with First(), so SetThickness must come before SetPlacement.
            slabPartType.Thickness = new List<PribeDex.Interop.StruXml.Data.Location_value>
            {
                new PribeDex.Interop.StruXml.Data.Location_value
                {
                    X = 0,
                    Y = 0,
                    Z = 0,
                    Val = thickness
                }
            };
            return this;
        }

        public ILocalXBuilder<ILocalYBuilder<IOuterGeometry<ISlabBuilder>>> SetPlacement(double x, double y, double z)
        {
            placement = new Point3D(x, y, z);
            // This writes the placement into the existing thickness entry, which stays the only
            // entry.
            PribeDex.Interop.StruXml.Data.Location_value thickness = slabPartType.Thickness.First();
            thickness.X = x;
            thickness.Y = y;
            thickness.Z = z;
            return this;
        }

        public ILocalYBuilder<IOuterGeometry<ISlabBuilder>> SetLocalX(double x, double y, double z)
        {
            // The axis is normalised, so only its direction matters. For example, (3, 0, 0) and
            // (1, 0, 0) store the same Local_x.
            localX = new Point3D(x, y, z).ConvertToUnitVector();
            slabPartType.Local_x = new PribeDex.Interop.StruXml.Data.Point_type_3d(localX.X, localX.Y, localX.Z);
            return this;
        }

        public IOuterGeometry<ISlabBuilder> SetLocalY(double x, double y, double z)
        {
            localY = new Point3D(x, y, z).ConvertToUnitVector();
            slabPartType.Local_y = new PribeDex.Interop.StruXml.Data.Point_type_3d(localY.X, localY.Y, localY.Z);

            // The rotation needs localX, which is why SetLocalX must run before SetLocalY.
            quaternion = new Matrix3X3(localX, localY).ConvertTransformationMatrixToQuaternion();

            return this;
        }

        public IContourBuilder<IHoleBuilder<ISlabBuilder>> OuterGeometry()
        {
            Contour contour = new Contour();
            contours.Add(contour);

            // The contour builder receives this object, so finishing a contour returns to the hole
            // or build step of the same slab.
            return new ContourBuilder<IHoleBuilder<ISlabBuilder>>(this, contour);
        }

        public IContourBuilder<IHoleBuilder<ISlabBuilder>> AddHole()
        {
            Contour contour = new Contour();
            // Every contour added after the outer one is treated as a hole in the area and moment
            // sums.
            contours.Add(contour);

            return new ContourBuilder<IHoleBuilder<ISlabBuilder>>(this, contour);
        }

        public ISlabBuilder BuildGeometry()
        {
            // Empty contours are removed first so that they are not counted in Area and
            // StaticalMoment.
            RemoveEmptyContours();

            AddContours();

            // The centroid is computed in local 2D coordinates, then rotated by the quaternion and
            // offset by the placement into global coordinates.
            var centerOfGravity = CenterOfGravity().TransformLocalToGlobal(quaternion, placement);
            slabPartType.Local_pos = new PribeDex.Interop.StruXml.Data.Point_type_3d(centerOfGravity.X, centerOfGravity.Y, centerOfGravity.Z);

            return this;
        }

        private void AddContours()
        {
            List<PribeDex.Interop.StruXml.Data.Contour_type> contoursList = new List<PribeDex.Interop.StruXml.Data.Contour_type>();

            EdgeConnectionConverter edgeConnectionConverter = new EdgeConnectionConverter(quaternion, placement);

            foreach (Contour contour in contours.Where(x => x.Edges.Any()))
            {
                PribeDex.Interop.StruXml.Data.Contour_type contourType = new PribeDex.Interop.StruXml.Data.Contour_type();
                contourType.Edge = new List<PribeDex.Interop.StruXml.Data.Edge_type>();
                contoursList.Add(contourType);
                
                foreach (Edge edge in contour.Edges)
                {
                    contourType.Edge.Add(edgeConnectionConverter.Convert(edge));
                }
            }

            // This replaces any contour list the part already had, so calling BuildGeometry again
            // rewrites the geometry.
            slabPartType.Contour = contoursList;
        }

        private Point2D CenterOfGravity()
        {
            // The net moment is divided by the net area and its components are swapped. For
            // example, a moment of (6, 4) with an area of 2 gives (3, 2), which becomes (2, 3).
            return StaticalMoment().Scale(1 / Area()).SwapXY();
        }

        private Point2D StaticalMoment()
        {
            // Taking magnitudes makes the moment independent of the direction each contour was
            // drawn in, before each hole's moment is passed to Subtract.
            Point2D staticalMoment = contours.First().StaticalMoment(false).Abs();

            foreach (Contour contour in contours.Skip(1))
            {
                staticalMoment.Subtract(contour.StaticalMoment(true).Abs());
            }

            return staticalMoment;
        }

        private double Area()
        {
            // Net area is the outer magnitude minus each hole magnitude. An outer area of 12 with
            // a hole of 2 gives 10.
            var area = System.Math.Abs(contours.First().Area());

            foreach (Contour contour in contours.Skip(1))
            {
                area -= System.Math.Abs(contour.Area());
            }

            return area;
        }

        private void RemoveEmptyContours()
        {
            for (int index = 0; index < contours.Count; index++)
            {
                if (!contours[index].Edges.Any())
                {
                    contours.RemoveAt(index);
                    // Stepping back revisits the element that shifted into the removed slot.
                    // Without it, two empty contours in a row would leave the second one in place.
                    index--;
                }
            }
        }

        /// <summary>
        /// Returns the same object under the alignment interface. Top, Center and Bottom then set
        /// Alignment and return to the slab step.
        /// </summary>
        public IAlignmentBuilder<ISlabBuilder> SetAlignment()
        {
            return this;
        }

        public ISlabBuilder Top()
        {
            slabPartType.Alignment = PribeDex.Interop.StruXml.Data.Ver_align.top;
            return this;
        }

        public ISlabBuilder Center()
        {
            slabPartType.Alignment = PribeDex.Interop.StruXml.Data.Ver_align.center;
            return this;
        }

        public ISlabBuilder Bottom()
        {
            slabPartType.Alignment = PribeDex.Interop.StruXml.Data.Ver_align.bottom;
            return this;
        }

        public ISlabBuilder SetOrthotropyRatio(double ratio)
        {
            slabPartType.Ortho_ratio = ratio;
            return this;
        }

        public ISlabBuilder SetOrthotropyAlpha(double alpha)
        {
            slabPartType.Ortho_alfa = alpha;
            return this;
        }

        /// <summary>
        /// Nothing is written here, because the part was attached to its slab in the database when
        /// it was created.
        /// </summary>
        public IFluentStruXML BuildSlab()
        {
            return fluentStruXML;
        }

        /// <summary>
        /// GetType resolves to object.GetType here and returns the runtime type.
        /// </summary>
        System.Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
