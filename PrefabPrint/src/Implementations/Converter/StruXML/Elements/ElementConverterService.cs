/*
 * Builds an element with a rotation quaternion and a placement point for each cover, slab, panel,
 * bar, fictitious bar and fictitious shell read from the StruXML database. It then turns each item
 * into a mark whose geometry is kept in planar local coordinates. Convert resets all result lists
 * and adds every element, and only then runs SimplifyRotations. That method looks elements up by
 * mark Guid, snaps shell-like elements to a shared quaternion per plane, flattens their contours
 * relative to a minimum corner, and passes them to the type-specific converter services. The Get
 * methods return the lists filled by the latest Convert, so Convert must run first.
 */
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Geometry.Common;
using Common.InversionOfControl.Base;
using Common.Math;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Converter.StruXML;
using Domain.Converter.StruXML.Elements;
using Domain.Converter.StruXML.Elements.MarkTypes;
using Domain.File.IO;
using Domain.Models.Dimension;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Cover_type = PribeDex.Interop.StruXml.Data.Cover_type;
using Edge_type = PribeDex.Interop.StruXml.Data.Edge_type;
using Panel_type = PribeDex.Interop.StruXml.Data.Panel_type;
using Quaternion = Common.Geometry.Quaternion;
using Shell_type = PribeDex.Interop.StruXml.Data.Shell_type;
using Slab_type = PribeDex.Interop.StruXml.Data.Slab_type;
using Virtual_bar_type = PribeDex.Interop.StruXml.Data.Virtual_bar_type;
using Virtual_shell_type = PribeDex.Interop.StruXml.Data.Virtual_shell_type;

namespace PrefabPrint.Implementations.Converter.StruXML.Elements
{
    /// <summary>
    /// Represents a converter for StruXML elements.
    /// </summary>
    public class ElementConverterService : IElementConverterService
    {
        private readonly IEdgeTypeConverter edgeTypeConverter;
        private readonly ICoverTypeConverterService coverTypeConverterService;
        private readonly ISlabTypeConverterService slabTypeConverterService;
        private readonly IPanelTypeConverterService panelTypeConverterService;
        private readonly IBarTypeConverterService barTypeConverterService;
        private readonly IFictitiousShellTypeConverterService fictitiousShellTypeConverterService;
        private readonly IPlaneManager planeManager;
        private readonly IDatabaseStruXML databaseStruXML;

        /// <summary>
        /// These result lists are replaced with new instances at the start of every Convert, so a
        /// list returned by an earlier call keeps its old contents.
        /// </summary>
        private List<IElement> elements = new List<IElement>();
        private List<IBarMark> barMarks = new List<IBarMark>();
        private List<IFictitiousBarMark> fictitiousBars = new List<IFictitiousBarMark>();
        private List<IFictitiousShellMark> fictitiousShells = new List<IFictitiousShellMark>();
        private List<ICoverMark> coverMarks = new List<ICoverMark>();
        private List<ISlabMark> slabMarks = new List<ISlabMark>();
        private List<IPanelMark> panelMarks = new List<IPanelMark>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="edgeTypeConverter"></param>
        /// <param name="coverTypeConverterService"></param>
        /// <param name="slabTypeConverterService"></param>
        /// <param name="panelTypeConverterService"></param>
        /// <param name="barTypeConverterService"></param>
        /// <param name="planeManager"></param>
        /// <param name="fictitiousShellTypeConverterService"></param>
        /// <param name="databaseStruXML"></param>
        public ElementConverterService(IEdgeTypeConverter edgeTypeConverter, ICoverTypeConverterService coverTypeConverterService, ISlabTypeConverterService slabTypeConverterService, IPanelTypeConverterService panelTypeConverterService, IBarTypeConverterService barTypeConverterService, IFictitiousShellTypeConverterService fictitiousShellTypeConverterService, IPlaneManager planeManager, IDatabaseStruXML databaseStruXML)
        {
            this.edgeTypeConverter = edgeTypeConverter;
            this.coverTypeConverterService = coverTypeConverterService;
            this.slabTypeConverterService = slabTypeConverterService;
            this.panelTypeConverterService = panelTypeConverterService;
            this.barTypeConverterService = barTypeConverterService;
            this.fictitiousShellTypeConverterService = fictitiousShellTypeConverterService;
            this.planeManager = planeManager;
            this.databaseStruXML = databaseStruXML;
        }

        /// <inheritdoc />
        public void Convert(IEnumerable<global::Domain.Models.Dimension.SectionMaterial.ISectionMaterial> sections)
        {
            elements = new List<IElement>();
            barMarks = new List<IBarMark>();
            fictitiousBars = new List<IFictitiousBarMark>();
            fictitiousShells = new List<IFictitiousShellMark>();
            coverMarks = new List<ICoverMark>();
            slabMarks = new List<ISlabMark>();
            panelMarks = new List<IPanelMark>();

            // Elements of every type must exist before SimplifyRotations runs, because it expects
            // one element per mark Guid and needs all of them to collect the shared plane
            // quaternions.
            AddCoverElements(databaseStruXML.GetCovers());
            AddSlabElements(databaseStruXML.GetSlabs());
            AddPanelElements(databaseStruXML.GetPanels());
            AddBarElements(databaseStruXML.GetBars());
            AddFictitiousBarElements(databaseStruXML.GetFictitiousBars());
            AddFictitiousShellElements(databaseStruXML.GetFictitiousShells());

            // Sections are used only by regular bar marks and are materialised into a list once
            // here.
            SimplifyRotations(sections.ToList());
        }

        /// <inheritdoc />
        public IEnumerable<IElement> GetElements()
        {
            return elements;
        }

        /// <inheritdoc />
        public IEnumerable<IBarMark> GetBarMarks()
        {
            return barMarks;
        }

        /// <inheritdoc />
        public IEnumerable<IFictitiousBarMark> GetFictitiousBarMarks()
        {
            return fictitiousBars;
        }

        /// <inheritdoc />
        public IEnumerable<ICoverMark> GetCoverMarks()
        {
            return coverMarks;
        }

        /// <inheritdoc />
        public IEnumerable<IFictitiousShellMark> GetFictitiousShellMarks()
        {
            return fictitiousShells;
        }

        /// <inheritdoc />
        public IEnumerable<ISlabMark> GetSlabMarks()
        {
            return slabMarks;
        }

        /// <inheritdoc />
        public IEnumerable<IPanelMark> GetPanelMarks()
        {
            return panelMarks;
        }


        /*
        Quaternion rotations 
        must also be stored in the Quaternion property 
        rather then only in the geometry outlines
        due to performance optimisations.
        Then the outlines only need to be saved in their planar coordinates.

        This simplification optimises preformance while maintaining roation clarity.
        */
        /// <summary>
        /// Finds all the simplest quaternions for each plane 
        /// and assigns
        /// the quaternion to all elements on the corresponding plane 
        /// and replaces the mark's defining shape. 
        /// </summary>
        /// <param name="sections"></param>
        private void SimplifyRotations(IList<global::Domain.Models.Dimension.SectionMaterial.ISectionMaterial> sections)
        {
            // One representative quaternion per distinct plane is computed before any element
            // quaternion is changed.
            List<Quaternion> quaternions = GetPlaneQuaternions().ToList();

            // ToDictionary throws ArgumentException if two items share a mark Guid, and each
            // lookup below throws KeyNotFoundException if an item produced no element. The
            // dictionary is not updated when a bar element is later dropped from the list.
            Dictionary<Guid, IElement> elementsDictionary = elements.ToDictionary(x => x.MarkGuid, x => x);

            foreach (Cover_type cover in databaseStruXML.GetCovers())
            {
                var element = elementsDictionary[new Guid(cover.Guid)];

                // Picks the first plane quaternion whose forward vector is parallel to the
                // element's, using tolerance argument 8. When none matches (index -1), the element
                // keeps the quaternion derived from its own matrix. The same pattern repeats for
                // fictitious shells, slabs and panels.
                var quaternionIndex = quaternions.FindIndex(x => x.GetForwardVector().IsParallel(element.Quaternion.GetForwardVector(), 8));

                if (quaternionIndex > -1)
                {
                    element.Quaternion = quaternions[quaternionIndex];
                }

                // Snapping has to happen before ConvertGeometry, because the contour is flattened
                // with the inverse of the element's current quaternion and the placement written
                // back is computed in that frame.
                var geometry = ConvertGeometry(coverTypeConverterService.GetGeometry(cover), element);

                coverMarks.Add(coverTypeConverterService.Convert(cover, element, geometry));
            }

            foreach (Virtual_shell_type shell in databaseStruXML.GetFictitiousShells())
            {
                var element = elementsDictionary[new Guid(shell.Guid)];

                var quaternionIndex = quaternions.FindIndex(x => x.GetForwardVector().IsParallel(element.Quaternion.GetForwardVector(), 8));

                if (quaternionIndex > -1)
                {
                    element.Quaternion = quaternions[quaternionIndex];
                }

                var geometry = ConvertGeometry(fictitiousShellTypeConverterService.GetGeometry(shell), element);

                fictitiousShells.Add(fictitiousShellTypeConverterService.Convert(shell, element, geometry));
            }

            foreach (Slab_type slab in databaseStruXML.GetSlabs())
            {
                var element = elementsDictionary[new Guid(slab.Guid)];

                var quaternionIndex = quaternions.FindIndex(x => x.GetForwardVector().IsParallel(element.Quaternion.GetForwardVector(), 8));

                if (quaternionIndex != -1)
                {
                    element.Quaternion = quaternions[quaternionIndex];
                }

                var geometry = ConvertGeometry(slabTypeConverterService.GetGeometry(slab), element);
                // Winding is tested on the already flattened outer contour, so it reflects the
                // orientation seen in the snapped local plane.
                var anticlockwise = !geometry.OuterGeometry.Clockwise();

                slabMarks.Add(slabTypeConverterService.Convert(slab, element, geometry, anticlockwise));
            }

            foreach (Panel_type panel in databaseStruXML.GetPanels())
            {
                var element = elementsDictionary[new Guid(panel.Guid)];

                var quaternionIndex = quaternions.FindIndex(x => x.GetForwardVector().IsParallel(element.Quaternion.GetForwardVector(), 8));

                if (quaternionIndex > -1)
                {
                    element.Quaternion = quaternions[quaternionIndex];
                }

                var geometry = ConvertGeometry(panelTypeConverterService.GetGeometry(panel), element);
                var anticlockwise = !geometry.OuterGeometry.Clockwise();

                panelMarks.Add(panelTypeConverterService.Convert(panel, element, geometry, anticlockwise));
            }

            foreach (Bar_type bar in databaseStruXML.GetBars())
            {
                // A bar whose edge has more than two points is rejected. The error is logged and
                // shown, its element is filtered out of the elements list, and no bar mark is
                // produced. The list is rebuilt on each rejection.
                if (barTypeConverterService.GetEdge(bar).Point.Count > 2)
                {
                    var message = $"Bar can only be defined with a line.";

                    MessageBoxDialogViewModel dialog = new MessageBoxDialogViewModel { Title = "Error in bar conversion", CancelText = "OK" };
                    dialog.MessageStringBuilder.Append(message);

                    IoC.Logger.Fatal(message);
                    IoC.UI.ShowMessageThreadSafe(dialog);
                    elements = elements.Where(x => x.MarkGuid.ToString() != bar.Guid).ToList();
                    continue;
                }

                // Bars are not snapped to a plane quaternion. The edge is transformed with the
                // inverse of the element's own quaternion and made relative to the placement set
                // in AddBarElements.
                var element = elementsDictionary[new Guid(bar.Guid)];
                var edgeMark = edgeTypeConverter.CreateEdge(barTypeConverterService.GetEdge(bar), element.Quaternion.DeepCopy().Inverse(), element.Placement);

                // Only regular bars receive the section list.
                barMarks.Add(barTypeConverterService.Convert(bar, element, edgeMark, sections));
            }

            foreach (Virtual_bar_type bar in databaseStruXML.GetFictitiousBars())
            {
                if (barTypeConverterService.GetEdge(bar).Point.Count > 2)
                {
                    var message = $"Bar can only be defined with a line.";

                    MessageBoxDialogViewModel dialog = new MessageBoxDialogViewModel { Title = "Error in bar conversion", CancelText = "OK" };
                    dialog.MessageStringBuilder.Append(message);

                    IoC.Logger.Fatal(message);
                    IoC.UI.ShowMessageThreadSafe(dialog);
                    // For fictitious bars both the element Guid and the mark Guid were built from
                    // bar.Guid, so filtering on Guid removes that same element.
                    elements = elements.Where(x => x.Guid.ToString() != bar.Guid).ToList();
                    continue;
                }

                var element = elementsDictionary[new Guid(bar.Guid)];
                var edgeMark = edgeTypeConverter.CreateEdge(barTypeConverterService.GetEdge(bar), element.Quaternion.DeepCopy().Inverse(), element.Placement);

                fictitiousBars.Add(barTypeConverterService.Convert(bar, element, edgeMark));
            }
        }

        /// <summary>
        /// Gets all quaternions from the unique planes in the elements' collection.
        /// In case of 45 degree rotations, the planes are split in two.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<Quaternion> GetPlaneQuaternions()
        {
            //Gets all unique planes, finds the simplest quaternion from the plane, and uses the simplest quaternions to find all unique quaternions in bulk.
            //This is so the quaterion is chosen correctly for each element nearest to the plane (takes less computational power)
            var quaternions = elements.GetUniquePlanes(7).Select(FindSimplestQuaternionOnPlane).ToList();

            // Different planes can yield quaternions with parallel forward vectors, and the plane
            // manager filters the list by forward vector before elements are matched against it.
            return planeManager.GetQuaternionsWithUniqueParallelForwardVector(quaternions);
        }

        /// <summary>
        /// Returns the simplest quaternion from the plane.
        /// </summary>
        /// <param name="plane"></param>
        /// <returns></returns>
        private Quaternion FindSimplestQuaternionOnPlane(Plane plane)
        {
            // Vertical and horizontal planes get a quaternion derived from the plane itself. For
            // any other plane, the quaternion of the first element found on it is reused, with the
            // same tolerance 7 used to collect the planes. First throws if no element is found.
            if (plane.IsVerticalPlane() || plane.IsHorizontalPlane())
            {
                return plane.GetSimplestQuaternion();
            }

            return elements.GetOnPlane(plane, 7).First().Quaternion;
        }

        /// <summary>
        /// Converts geometry to local geometry (contour planar points) 
        /// and a relative placement for the outer geometry (element coordinates).
        /// </summary>
        /// <param name="contour"></param>
        /// <param name="element"></param>
        /// <returns></returns>
        private IGeometry ConvertGeometry(IReadOnlyList<Contour_type> contour, IElement element)
        {
            // Inverting a copy keeps element.Quaternion itself as the local-to-world rotation.
            var quaternionInverted = element.Quaternion.DeepCopy().Inverse();

            var geometry = new global::Domain.Models.Dimension.GeometryParts.Geometry
            {
                // contour[0] is taken as the outer boundary, while the full contour list is passed
                // for holes.
                OuterGeometry = new global::Domain.Models.Dimension.GeometryParts.Contour { Edges = edgeTypeConverter.CreateListOfEdges(contour[0].Edge, quaternionInverted) },
                Holes = edgeTypeConverter.CreateListOfContours(contour, quaternionInverted)
            };

            // The minimum point of the flattened outer contour becomes the local origin. It is
            // turned into the world placement and also subtracted from all edges, so the outer
            // geometry starts at that corner.
            var minimumPoint = geometry.OuterGeometry.GetMinimumSizesXY();

            // This overwrites the placement set in the Add methods, which was the first contour
            // point.
            element.Placement = SetPlacementPoint3D(minimumPoint, contour[0], quaternionInverted);

            var subtractedGeometry = geometry.Subtract(minimumPoint);

            return subtractedGeometry;
        }

        /// <summary>
        /// Computes the world position of the local minimum corner. The first outer point is taken
        /// into local coordinates only to learn the plane's local Z. That Z is combined with the
        /// minimum X and Y, and the result is rotated back to world with the inverse of the given
        /// inverse.
        /// </summary>
        private static Point3D SetPlacementPoint3D(Point2D minimumPoint, Contour_type outerGeometry, Quaternion quaternion)
        {
            var beforeTransform = new Point3D(outerGeometry.Edge[0].Point[0].X, outerGeometry.Edge[0].Point[0].Y, outerGeometry.Edge[0].Point[0].Z);

            // TransformPoint changes the point in place, so its Z afterwards is the plane's depth
            // in local coordinates. For example, minimum (0.5, 1.2) with depth 3.0 gives local
            // (0.5, 1.2, 3.0) before rotating back.
            beforeTransform.TransformPoint(quaternion);

            var afterTransform = new Point3D(minimumPoint.X, minimumPoint.Y, beforeTransform.Z);

            afterTransform.TransformPoint(quaternion.DeepCopy().Inverse());

            return afterTransform;
        }

        private void AddCoverElements(IEnumerable<Cover_type> covers)
        {
            foreach (Cover_type cover in covers)
            {
                var geometry = coverTypeConverterService.GetGeometry(cover);

                // The first point of the first contour's first edge is the initial placement, and
                // ConvertGeometry overwrites it later.
                var pointOnPlane = new Point3D(geometry[0].Edge[0].Point[0].X, geometry[0].Edge[0].Point[0].Y, geometry[0].Edge[0].Point[0].Z);

                var matrix = edgeTypeConverter.ConvertGeometryToTransformationMatrix(coverTypeConverterService.GetGeometry(cover));

                // The mark Guid comes from the cover, but the element Guid is a new random Guid on
                // every Convert.
                AddElement(new Guid(cover.Guid), Guid.NewGuid(), cover.Name, pointOnPlane, matrix);
            }
        }

        private void AddSlabElements(IEnumerable<Slab_type> slabs)
        {
            foreach (Slab_type slab in slabs)
            {
                var geometry = slabTypeConverterService.GetGeometry(slab);

                var pointOnPlane = new Point3D(geometry[0].Edge[0].Point[0].X, geometry[0].Edge[0].Point[0].Y, geometry[0].Edge[0].Point[0].Z);

                var matrix = edgeTypeConverter.ConvertGeometryToTransformationMatrix(slabTypeConverterService.GetGeometry(slab));

                // The element Guid comes from the first slab part, so Slab_part must have at least
                // one entry.
                AddElement(new Guid(slab.Guid), new Guid(slab.Slab_part[0].Guid), slab.Name, pointOnPlane, matrix);
            }
        }

        private void AddPanelElements(IEnumerable<Panel_type> panels)
        {
            foreach (Panel_type panel in panels)
            {
                var geometry = panelTypeConverterService.GetGeometry(panel);

                var pointOnPlane = new Point3D(geometry[0].Edge[0].Point[0].X, geometry[0].Edge[0].Point[0].Y, geometry[0].Edge[0].Point[0].Z);

                var matrix = edgeTypeConverter.ConvertGeometryToTransformationMatrix(panelTypeConverterService.GetGeometry(panel));

                // The element Guid comes from the first internal panel.
                AddElement(new Guid(panel.Guid), new Guid(panel.Internal_panels.Item[0].Guid), panel.Name, pointOnPlane, matrix);
            }
        }

        private void AddFictitiousShellElements(IEnumerable<Virtual_shell_type> shells)
        {
            foreach (Virtual_shell_type shell in shells)
            {
                var geometry = fictitiousShellTypeConverterService.GetGeometry(shell);

                var pointOnPlane = new Point3D(geometry[0].Edge[0].Point[0].X, geometry[0].Edge[0].Point[0].Y, geometry[0].Edge[0].Point[0].Z);

                var matrix = edgeTypeConverter.ConvertGeometryToTransformationMatrix(fictitiousShellTypeConverterService.GetGeometry(shell));

                // Fictitious shells use their own Guid for both the element and the mark.
                AddElement(new Guid(shell.Guid), new Guid(shell.Guid), shell.Name, pointOnPlane, matrix);
            }
        }

        private void AddBarElements(IEnumerable<Bar_type> bars)
        {
            foreach (Bar_type bar in bars)
            {
                var edge = barTypeConverterService.GetEdge(bar);
                // Bar placement is the first point of its edge and is not replaced later, since
                // bars skip ConvertGeometry.
                var pointOnPlane = new Point3D(edge.Point[0].X, edge.Point[0].Y, edge.Point[0].Z);

                var transformationMatrix2Dto3 = barTypeConverterService.GetTransformationMatrix(bar);

                // Items is cast to List<object> and its first entry to Bar_part_type. Either cast
                // throws InvalidCastException on a mismatch, and First throws on an empty list.
                var barPart = (Bar_part_type)((List<object>)bar.Items).First();

                AddElement(new Guid(bar.Guid), new Guid(barPart.Guid), bar.Name, pointOnPlane, transformationMatrix2Dto3);
            }
        }

        private void AddFictitiousBarElements(IEnumerable<Virtual_bar_type> bars)
        {
            foreach (Virtual_bar_type bar in bars)
            {
                var edge = barTypeConverterService.GetEdge(bar);
                var pointOnPlane = new Point3D(edge.Point[0].X, edge.Point[0].Y, edge.Point[0].Z);

                var transformationMatrix2Dto3 = barTypeConverterService.GetTransformationMatrix(bar);

                AddElement(new Guid(bar.Guid), new Guid(bar.Guid), bar.Name, pointOnPlane, transformationMatrix2Dto3);
            }
        }

        /// <summary>
        /// Each element's quaternion comes from its item's 2D-to-3D transformation matrix, and this
        /// is the value SimplifyRotations compares and may replace.
        /// </summary>
        private void AddElement(Guid guidMark, Guid guidElement, string name, Point3D pointOnPlane, Matrix3X3 transformationMatrix2DTo3D)
        {
            this.elements.Add(new Element()
            {
                Guid = guidElement,
                MarkGuid = guidMark,
                Name = name,
                Quaternion = transformationMatrix2DTo3D.ConvertTransformationMatrixToQuaternion(),
                Placement = pointOnPlane
            });
        }
    }
}
