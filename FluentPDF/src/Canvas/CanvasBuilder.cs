/*
 * Collects canvas objects, measures their combined bounds and draws them onto a PDF page canvas or
 * into a form XObject image. Factory methods give each object a shared CanvasObject context and
 * append it to CanvasObjects, shifted by the current new-object translation. RelativeToPage or
 * HereAt bind to the document's last page and create the PdfCanvas that Build draws on, while
 * LeftBottom or LeftTop choose which bounding corner is placed at the page point. Drawing settles
 * groups, lets the no-overlap groups relocate objects, draws by z-index and then attaches actions.
 * CanvasGroupBuilder attaches one action over a named group's bounds, and CanvasType supplies
 * default z-indices and the structure test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Content.ButtonToggle;
using FluentPDF.Canvas.Content.InCircle;
using FluentPDF.Canvas.Content.MultiLeader;
using FluentPDF.Canvas.OverLap.Group;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Canvas.Shape;
using FluentPDF.Canvas.Shape.Path;
using FluentPDF.Canvas.Shape.Structure;
using FluentPDF.Canvas.Shape.Structure.Dimensioning;
using FluentPDF.Canvas.Shape.Structure.Force;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Images;
using FluentPDF.Layer;
using FluentPDF.Text.Regular;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Xobject;
using iText.Layout.Borders;
using iText.Layout.Element;
using Math = System.Math;

namespace FluentPDF.Canvas
{
    internal class CanvasBuilder : ICanvasBuilder
    {
        protected readonly IPdfBuilder PdfBuilder;
        private PdfDocument pdfDocument;
        internal readonly StructureBuilderFacade Structure;

        /// <summary>
        /// Every object added through this builder, in insertion order; drawing sorts a copy by
        /// z-index, while position lookups and actions walk this list directly.
        /// </summary>
        internal readonly List<ICanvasObject> CanvasObjects = new List<ICanvasObject>();

        internal PdfPage Page;
        /// <summary>
        /// Shared with every CanvasObject context this builder creates, and asked to optimize
        /// object locations once per draw, before sorting.
        /// </summary>
        private readonly NoOverLapGroups noOverLapGroups = new NoOverLapGroups();

        /// <summary>
        /// Page point the chosen reference corner is placed at, kept in caller units and converted
        /// only when Offset is computed.
        /// </summary>
        private PdfPoint relativePointToPage;
        internal PdfCanvas PdfCanvas;
        private RelativeTo relativeTo = Enum.RelativeTo.LeftBottom;

        internal readonly LayerService LayerService;
        /// <summary>
        /// Set lazily on the first draw or page-location query, as the reference corner minus the
        /// converted page point, and never reset afterwards, so later calls reuse it even after
        /// Clear.
        /// </summary>
        public PdfPoint Offset { get; private set; }

        /// <summary>
        /// Translation applied to objects as they are added, already in internal units; each draw
        /// resets it to zero.
        /// </summary>
        private PdfPoint offsetFromOriginalOrigo = new PdfPoint(0, 0);
        /// <summary>
        /// Factor applied by Build just before drawing; 1 means no scaling.
        /// </summary>
        private double scalingBeforePrint = 1d;

        internal CanvasBuilder(IPdfBuilder pdfBuilder)
        {
            this.PdfBuilder = pdfBuilder;
            this.LayerService = new LayerService();
            this.pdfDocument = pdfBuilder.Document.GetPdfDocument();
            Structure = new StructureBuilderFacade(this);
        }

        #region ILayerBuilderFacade

        public ILayerTypeBuilder Layer => new LayerBuilder(this, this.LayerService);

        public IStructureBuilderFacade AddStructure => this.Structure;

        public void Clear()
        {
            CanvasObjects.Clear();
            noOverLapGroups.Clear();
        }

        public ICanvasBuilderFacade TranslateNewObjectsBy(double x, double y)
        {
            // Converts the caller's offset into internal units; only objects added after this call
            // are shifted, since AddCanvasObject applies it at insertion.
            offsetFromOriginalOrigo = new PdfPoint(x * Conversion.PointToMillimeter, y * Conversion.PointToMillimeter);
            return this;
        }

        public ICanvasBuilderFacade TranslateNewObjectsBy(PdfPoint point)
        {
            offsetFromOriginalOrigo = point.Scale(Conversion.PointToMillimeter);
            return this;
        }

        public IRelativeTo<ICanvasBuilderFacade> RelativeToPage(double x, double y)
        {
            // Binds to whatever page is last at call time, and a fresh PdfCanvas on it also
            // becomes the layer service's target.
            Page = pdfDocument.GetLastPage();
            PdfCanvas = new PdfCanvas(Page);
            this.LayerService.SetCanvas(PdfCanvas);
            this.relativePointToPage = new PdfPoint(x, y);
            return this;
        }

        public ICanvasBuilderFacade HereAt(double x)
        {
            Page = pdfDocument.GetLastPage();
            PdfCanvas = new PdfCanvas(Page);
            LayerService.SetCanvas(PdfCanvas);
            relativeTo = Enum.RelativeTo.LeftTop;
            // Switches to LeftTop so the objects' top-left corner sits at x and at the document
            // builder's current vertical cursor, letting the drawing follow preceding content.
            relativePointToPage = new PdfPoint(x, this.PdfBuilder.Get.YCursorPositionPage());
            return this;

        }

        public ICanvasBuilderFacade LeftBottom()
        {
            relativeTo = Enum.RelativeTo.LeftBottom;
            return this;
        }

        public ICanvasBuilderFacade LeftTop()
        {
            relativeTo = Enum.RelativeTo.LeftTop;
            return this;
        }

        public IPathBuilder AddShape()
        {
            return Create<PathBuilder>();
        }


        public IRelativeToCanvas<IContentToolTipBuilder<ICanvasBuilderFacade>, IContentToolTipBuilder<ICanvasBuilderFacade>> AddContent()
        {
            return Create<CanvasBlockBuilder>();
        }

        public IRelativeToCanvas<IAppendText<ICanvasTextBuilder>, IAppendText<ICanvasTextBuilder>> AddText()
        {
            return Create<CanvasTextBuilder>();
        }

        public IArrowHeadLocation AddMultiLeader()
        {
            return Create<MultiLeaderBuilder>();
        }

        public IInsertionPointBuilder<ICanvasCircleContentBuilder> AddContentInCircle()
        {
            return Create<CanvasCircleContentBuilder>();
        }

        public IRelativeToCanvas<IWidthBuilder<IHeightBuilder<IButtonBuilder>>, IWidthBuilder<IHeightBuilder<IButtonBuilder>>> AddHideLayerButton()
        {
            var button = new ButtonToggleLayerBuilder(GetCanvasObject(), new List<string>());
            AddCanvasObject(button);
            return button;
        }

        public IRelativeToCanvas<IWidthBuilder<IHeightBuilder<IButtonBuilder>>, IWidthBuilder<IHeightBuilder<IButtonBuilder>>> AddHideLayerButton(List<string> namesOfLayersToToggle)
        {
            var button = new ButtonToggleLayerBuilder(GetCanvasObject(), namesOfLayersToToggle);
            AddCanvasObject(button);
            return button;
        }

        #endregion

        public ICanvasBuilderFacade Translate(double x, double y)
        {
            // Moves the stored page point; this changes placement only while Offset is still
            // unset, because Offset is computed once from it.
            relativePointToPage.Translate(new PdfPoint(x, y));
            return this;
        }

        internal void AddCanvasObject(ICanvasObject canvasObject)
        {
            // Ordinary objects pass through here so the current new-object translation is applied
            // once, at insertion.
            CanvasObjects.Add(canvasObject.TranslateNewObjectsBy(offsetFromOriginalOrigo));
        }

        public PdfPoint LeftLowerCorner(bool includeStructureObjects = true)
        {
            // Force collectors recalculate absolute values first so force objects report
            // up-to-date extents.
            Structure.ForceBuilderFacade.ForceCollectors.CalculateAbsoluteForceValues();
            // Starts far positive so measured corners lower it; with no counted objects the result
            // is this sentinel converted back to caller units.
            var point = new PdfPoint(Math.Pow(10, 6), Math.Pow(10, 6));

            foreach (var canvasObject in CanvasObjects)
            {
                // Skips values 2 to 7, which IsStructure counts as structure: line loads, moments,
                // point forces and dimensions.
                if (!includeStructureObjects && (canvasObject.GetCanvasType()).IsStructure()) continue;
                point.MinimumSize(canvasObject.LeftLowerCorner());
            }

            // Corners are held in internal units; dividing by the conversion factor returns caller
            // units.
            return point.Scale(1 / Conversion.PointToMillimeter);
        }

        public PdfPoint RightTopCorner(bool includeStructureObjects = true)
        {
            Structure.ForceBuilderFacade.ForceCollectors.CalculateAbsoluteForceValues();
            // Mirror of the left-lower search: starts far negative and keeps the largest corner.
            var point = new PdfPoint(-Math.Pow(10, 6), -Math.Pow(10, 6));

            foreach (var canvasObject in CanvasObjects)
            {
                if (!includeStructureObjects && (canvasObject.GetCanvasType()).IsStructure()) continue;
                point.MaximumSize(canvasObject.RightTopCorner());
            }

            return point.Scale(1 / Conversion.PointToMillimeter);
        }

        /// <summary>
        /// Takes includeStructureObjects but never uses it; every object except hide-layer buttons counts.
        /// </summary>
        public PdfPoint LeftLowerCornerNoButtons(bool includeStructureObjects = true)
        {
            Structure.ForceBuilderFacade.ForceCollectors.CalculateAbsoluteForceValues();
            var point = new PdfPoint(Math.Pow(10, 6), Math.Pow(10, 6));

            foreach (var canvasObject in CanvasObjects)
            {
                if (canvasObject.GetCanvasType() == CanvasType.ButtonToggleLayerBuilder) continue;
                point.MinimumSize(canvasObject.LeftLowerCorner());
            }

            return point.Scale(1 / Conversion.PointToMillimeter);
        }

        public PdfPoint RightTopCornerNoButtons(bool includeStructureObjects = true)
        {
            Structure.ForceBuilderFacade.ForceCollectors.CalculateAbsoluteForceValues();
            var point = new PdfPoint(-Math.Pow(10, 6), -Math.Pow(10, 6));

            foreach (var canvasObject in CanvasObjects)
            {
                if (canvasObject.GetCanvasType() == CanvasType.ButtonToggleLayerBuilder) continue;
                point.MaximumSize(canvasObject.RightTopCorner());
            }

            return point.Scale(1 / Conversion.PointToMillimeter);
        }

        public PdfPoint GetCurrentCanvasSize(bool includeStructureObjects = true)
        {
            // Both corners use the same structure filter, so the size reflects one consistent set
            // of objects.
            var leftLower = this.LeftLowerCorner(includeStructureObjects);
            var rightTop = this.RightTopCorner(includeStructureObjects);

            return rightTop.Translate(leftLower, false);

        }

        public PdfPoint GetCurrentPageLocationOfPointOnCanvas(double x, double y)
        {
            // Offset is fixed on first use; the else branch still calls GetOffset, which
            // recalculates force values through the corner methods, but discards its result.
            if (this.Offset == null)
                this.Offset = GetOffset().Subtract(relativePointToPage.DeepCopy().Scale(Conversion.PointToMillimeter));
            else
                GetOffset();

            // Converts the canvas point to internal units, subtracts Offset and converts back;
            // with conversion factor f and Offset (5f, 3f), the point (8, 4) maps to (3, 1).
            return (new PdfPoint(x, y)).Scale(Conversion.PointToMillimeter).Subtract(this.Offset.DeepCopy()).Scale(1 / Conversion.PointToMillimeter);

        }

        public PdfPoint GetCurrentCanvasSizeNoButtons(bool includeStructureObjects = true)
        {
            var leftLower = this.LeftLowerCornerNoButtons(includeStructureObjects);
            var rightTop = this.RightTopCornerNoButtons(includeStructureObjects);

            return rightTop.Translate(leftLower, false);
        }

        #region Build
        public IPdfBuilder Build()
        {
            // Scaling happens here, just before drawing, so objects added after
            // ScaleAtBuildExceptFontSize was called are scaled too.
            ScaleAddedExceptFontSize(this.scalingBeforePrint);
            AddContentToCanvas(ref PdfCanvas, true);
            PdfCanvas.Release();
            return this.PdfBuilder;
        }

        public ICanvasBuilderFacade BuildDoNotRelease()
        {
            // Unlike Build, applies no build-time scaling and keeps the canvas open; Clear
            // afterwards empties the object list so the next objects form a new drawing on the
            // same canvas.
            AddContentToCanvas(ref PdfCanvas, true);

            Clear();
            return this;
        }

        public IScaleCanvasBuilder Scaling()
        {
            return this;
        }

        public ICanvasBuilderFacade ScaleAtBuildExceptFontSize(double scalingFactor)
        {
            this.scalingBeforePrint = scalingFactor;
            return this;
        }

        public ICanvasBuilderFacade ScaleAddedExceptFontSize(double scalingFactor)
        {
            // Factors within 1e-4 of 1 count as no scaling: 1.00005 returns at once, 1.001 scales
            // every object.
            if (Math.Abs(scalingFactor - 1) < Math.Pow(10, -4))
            {
                return this;
            }

            foreach (var canvasObject in this.CanvasObjects)
            {
                canvasObject.ScaleEverythingExceptFontSize(scalingFactor);
            }

            return this;
        }

        public IPdfBuilder Release()
        {
            this.PdfCanvas.Release();
            return this.PdfBuilder;
        }
        #endregion
        public IBlockElement ToBlockElement()
        {
            // Wraps the rendered image in a borderless cell with no margin or padding so it adds
            // no spacing inside layout elements.
            return new Cell().SetBorder(Border.NO_BORDER).Add(CreateImage()).SetMargin(0).SetPadding(0);
        }

        public IPdfBuilder StoreAsImage(string referenceName)
        {
            // Renders the current objects into a form XObject image and registers it under the
            // given name; the page canvas is not drawn on.
            Images.Images.SetImageToReference(referenceName, CreateImage());
            return this.PdfBuilder;
        }

        public IBoundingBox GetLastAddedObjectPosition()
        {
            // The box is given relative to the new-object translation and in caller units; an
            // empty canvas yields a zero box.
            var object2D = CanvasObjects.LastOrDefault();
            if (object2D != null)
                return new BoundingBox2D(
                    object2D.LeftLowerCorner().DeepCopy().Subtract(this.offsetFromOriginalOrigo).Scale(1 / Conversion.PointToMillimeter),
                    object2D.RightTopCorner().DeepCopy().Subtract(this.offsetFromOriginalOrigo).Scale(1 / Conversion.PointToMillimeter));
            else
                return new BoundingBox2D(new PdfPoint(0, 0), new PdfPoint(0, 0));
        }

        public IBoundingBox GetObjectPosition(string referenceName)
        {
            // Scans from the end, so when several objects share a reference name the most recently
            // added wins; a null name or no match gives a zero box.
            if (referenceName != null)
                for (var i = CanvasObjects.Count - 1; i >= 0; i--)
                {
                    if (referenceName.Equals(CanvasObjects[i].GetReferenceName()))
                        return new BoundingBox2D(
                            CanvasObjects[i].LeftLowerCorner().DeepCopy().Subtract(this.offsetFromOriginalOrigo).Scale(1 / Conversion.PointToMillimeter),
                            CanvasObjects[i].RightTopCorner().DeepCopy().Subtract(this.offsetFromOriginalOrigo).Scale(1 / Conversion.PointToMillimeter));
                }

            return new BoundingBox2D(new PdfPoint(0, 0), new PdfPoint(0, 0));
        }

        public IActionBuilder<ICanvasBuilder> GetGroup(string groupName)
        {
            var groupBuilder = new CanvasGroupBuilder(this.PdfBuilder, this, groupName);
            // The group receives the same shared context as other objects; its action creation
            // reads the page and layer service from it.
            groupBuilder.Construct(GetCanvasObject());
            // Added directly rather than through AddCanvasObject; the group's translation method
            // ignores the offset, so the result is the same.
            CanvasObjects.Add(groupBuilder.TranslateNewObjectsBy(this.offsetFromOriginalOrigo));
            return groupBuilder;
        }

        private Image CreateImage()
        {
            // Image size: the span between the bounding corners, taken before the placement reset
            // and converted to internal units.
            var rightTopCorner = RightTopCorner().DeepCopy().Translate(LeftLowerCorner(), false).Scale(Conversion.PointToMillimeter);

            // Resets placement to the left-lower corner at the origin, which affects drawing only
            // if Offset has not been computed yet.
            relativeTo = Enum.RelativeTo.LeftBottom;
            relativePointToPage = new PdfPoint(0, 0);

            // The form's box extends 2 units past the content on every side, hence the -2 origin
            // and the +4 on width and height.
            var rec = new Rectangle(-2, -2, (float)rightTopCorner.GetX() + 4, (float)rightTopCorner.GetY() + 4);
            var formXObject = new PdfFormXObject(rec);
            formXObject.MakeIndirect(pdfDocument);

            var canvas = new PdfCanvas(formXObject, pdfDocument);
            // Drawn without actions; only Build and BuildDoNotRelease attach them.
            AddContentToCanvas(ref canvas, false);

            formXObject.SetBBox(new PdfArray(rec));
            return new Image(formXObject).SetMargins(0, 0, 0, 0).SetPaddings(0, 0, 0, 0);
        }

        private void AddContentToCanvas(ref PdfCanvas canvas, bool addActions)
        {
            // Zeroes the new-object translation, so objects added after a draw are not shifted and
            // later position queries subtract nothing.
            this.offsetFromOriginalOrigo = new PdfPoint(0, 0);

            // Layer memberships are created and the layer service is pointed at this canvas before
            // any object draws into a layer.
            this.LayerService.CreatePdfLayerMemberships();
            this.LayerService.SetCanvas(canvas);

            // Outer save state paired with the restore at the end, so nothing drawn here leaves
            // graphic state changed for later canvas content.
            canvas.SaveState();

            if (this.Offset == null)
                this.Offset = GetOffset().Subtract(relativePointToPage.DeepCopy().Scale(Conversion.PointToMillimeter));
            else
                GetOffset();

            // Count taken before drawing: objects appended to CanvasObjects while others draw land
            // at indices from here on.
            var i1 = CanvasObjects.Count;

            int indexOverlapDifference = CanvasObjects.Count;

            foreach (var obj in CanvasObjects)
            {
                // Every object sets its group before the no-overlap groups optimize locations and
                // before z-indices are read.
                obj.SetGroup();
            }

            noOverLapGroups.OptimizeLocation();

            // Sorted copy by z-index; OrderBy is stable, so objects with equal z-index keep
            // insertion order, and empty groups at -1 come early.
            var objects = CanvasObjects.OrderBy(x => x.GetZIndex()).ToList();

            for (int i = 0; i < indexOverlapDifference; i++)
            {
                canvas.SaveState();
                // Each object draws in its own saved state so colour, line or transform changes do
                // not carry over to the next.
                objects[i].Create();
                canvas.RestoreState();
                // Draws any objects appended during the previous Create right after it, in
                // insertion order and not z-sorted; i1 advances so each is drawn once.
                for (; i1 < CanvasObjects.Count; i1++)
                {
                    canvas.SaveState();
                    CanvasObjects[i1].Create();
                    canvas.RestoreState();
                }
            }

            var closeToolTipLayers = new List<CloseToolTipLayer>();
            // Actions attach only after all drawing, walking the unsorted list, which includes
            // objects appended during drawing.
            if (addActions)
            {
                foreach (var obj in CanvasObjects)
                {
                    var closeToolTipLayer = obj.CreateAction();
                    if (closeToolTipLayer != null)
                        closeToolTipLayers.Add(closeToolTipLayer);
                }
            }
            // Tooltip-closing layers are created only after every object's action exists.
            foreach (var layer in closeToolTipLayers)
            {
                layer.Create();
            }

            canvas.RestoreState();
        }

        /// <summary>
        /// Picks which bounding corner is placed at the page point: the left-lower one, or left x
        /// with top y for LeftTop; the result is in internal units.
        /// </summary>
        private PdfPoint GetOffset() =>
            this.relativeTo switch
            {
                RelativeTo.LeftBottom => LeftLowerCorner().Scale(Conversion.PointToMillimeter),
                RelativeTo.LeftTop => new PdfPoint(LeftLowerCorner().GetX(), RightTopCorner().GetY()).Scale(Conversion.PointToMillimeter),
                _ => throw new ArgumentOutOfRangeException()
            };

        public CanvasObject GetCanvasObject()
        {
            // Each call builds a fresh context sharing this builder, its document builder and the
            // no-overlap groups.
            return new CanvasObject(this.PdfBuilder, this, this.noOverLapGroups);
        }

        public T Create<T>() where T : ICanvasObject, new()
        {
            // Objects are created parameterless and receive their context through Construct before
            // being added with the current translation.
            var newObject = new T();
            newObject.Construct(new CanvasObject(this.PdfBuilder, this, this.noOverLapGroups));
            AddCanvasObject(newObject);

            return newObject;
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }

    /// <summary>
    /// Gathers every object with a matching group name, except other group builders, and uses their
    /// combined bounds to attach one action; it draws nothing itself.
    /// </summary>
    internal class CanvasGroupBuilder : ICanvasObject, IActionBuilder<ICanvasBuilder>
    {
        private readonly CanvasBuilder canvasBuilder;
        private readonly FluentPDF.Action.Action<ICanvasBuilder> action;
        private long zIndex = 0;
        private readonly string groupName;
        private CanvasObject canvasObject;

        public CanvasGroupBuilder(IPdfBuilder pdfBuilder, CanvasBuilder canvasBuilder, string groupName)
        {
            this.canvasBuilder = canvasBuilder;
            this.groupName = groupName;
            this.action = new FluentPDF.Action.Action<ICanvasBuilder>(canvasBuilder, pdfBuilder);
        }

        public IAction<ICanvasBuilder> Action => action;

        public IEnumerable<ICanvasObject> GetGroupObjects()
        {
            // Evaluated fresh on each call, so membership includes objects added after the group
            // was requested.
            return this.canvasBuilder.CanvasObjects.Where(x => x.GetGroupName() == groupName && x.GetCanvasType() != CanvasType.CanvasGroupBuilder).ToList();
        }

        public PdfPoint LeftLowerCorner()
        {
            var objects = this.GetGroupObjects().ToList();

            // An empty group has no bounds and returns null.
            if (!objects.Any()) return null;

            var xValues = objects.Select(x => x.LeftLowerCorner().GetX());
            var yValues = objects.Select(x => x.LeftLowerCorner().GetY());

            // Bounds are the per-axis minimum over members, in internal units, unlike the
            // builder's corner methods, which convert to caller units.
            return new PdfPoint(xValues.Min(), yValues.Min());
        }

        public PdfPoint RightTopCorner()
        {
            var objects = this.GetGroupObjects().ToList();

            if (!objects.Any()) return null;

            var xValues = objects.Select(x => x.RightTopCorner().GetX());
            var yValues = objects.Select(x => x.RightTopCorner().GetY());

            return new PdfPoint(xValues.Max(), yValues.Max());
        }

        /// <summary>
        /// Returns itself unchanged; the group's position comes only from its members.
        /// </summary>
        public ICanvasObject TranslateNewObjectsBy(double x, double y)
        {
            return this;
        }

        public ICanvasObject TranslateNewObjectsBy(PdfPoint point)
        {
            return this;
        }

        public void SetGroup()
        {
        }

        public void Create()
        {
        }

        public CloseToolTipLayer CreateAction()
        {
            // No members means no action; otherwise the action covers the members' bounding box on
            // the builder's page.
            if (!this.GetGroupObjects().ToList().Any()) return null;

            return this.action.CreateAction(this.canvasObject.CanvasBuilder.Page, LeftLowerCorner(),
                RightTopCorner(), this.canvasObject.GetLayerService(), this.GetLayerName(), 6);
        }

        public CanvasType GetCanvasType()
        {
            return CanvasType.CanvasGroupBuilder;
        }

        public long GetZIndex()
        {
            var objects = GetGroupObjects().ToList();

            // Empty groups report -1 so they sort before objects with a non-negative z-index.
            if (!objects.Any())
                return -1;

            // Takes the highest member z-index: members at 1 and 8 give 8.
            zIndex = (int)objects.Select(x => x.GetZIndex()).Max();
            return zIndex;
        }

        public string GetReferenceName()
        {
            // Reads the reference from the context, so Construct must run first, as GetGroup does.
            return this.canvasObject.BuildReference;
        }

        public void ScaleEverything(double scalingFactor)
        {
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
        }

        public string GetGroupName()
        {
            return this.groupName;
        }

        public ICanvasObject Construct(CanvasObject inputCanvasObject)
        {
            this.canvasObject = inputCanvasObject;
            return this;
        }

        public string GetLayerName()
        {
            var list = GetGroupObjects().Select(x => x.GetLayerName()).Distinct().ToList();

            // A name is returned only when all members share one non-empty layer name: A and A
            // give A, A and B give null, a single empty name gives null.
            if (list.Count == 1 && !string.IsNullOrEmpty(list.First()))
                return list.First();

            return null;
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }

    /// <summary>
    /// Per-object context: shared handles to the document builder, canvas builder and no-overlap
    /// groups, plus the object's own z-index, reference, translation and group name.
    /// </summary>
    internal class CanvasObject
    {
        public IPdfBuilder PdfBuilder { get; }
        public CanvasBuilder CanvasBuilder { get; }
        public NoOverLapGroups NoOverLapGroups { get; }
        public int ZIndex { get; set; }
        public string BuildReference { get; set; }
        public PdfPoint OffsetFromOriginalOrigo { get; set; } = new PdfPoint(0, 0);

        public string GroupName { get; set; }

        public CanvasObject(IPdfBuilder pdfBuilder, CanvasBuilder canvasBuilder, NoOverLapGroups noOverLapGroups = null)
        {
            PdfBuilder = pdfBuilder;
            this.CanvasBuilder = canvasBuilder;
            NoOverLapGroups = noOverLapGroups;
        }

        public LayerService GetLayerService()
        {
            // Null when no canvas builder was supplied.
            return this.CanvasBuilder?.LayerService;
        }
    }


    /// <summary>
    /// Enumeration class: fixed instances whose integer values serve as default z-indices; the
    /// protected constructor limits new values to subclasses.
    /// </summary>
    public class CanvasType
    {
        /// <summary>
        /// int.MinValue makes circle content sort below every other default type.
        /// </summary>
        public static readonly CanvasType CircleContent = new CanvasType(int.MinValue);
        public static readonly CanvasType PathBuilder = new CanvasType(1);
        public static readonly CanvasType LineLoadBuilder = new CanvasType(2);
        public static readonly CanvasType ShearLineLoadBuilder = new CanvasType(3);


        public static readonly CanvasType MomentLineLineLoadBuilder = new CanvasType(4);


        public static readonly CanvasType PointMomentBuilder = new CanvasType(5);

        public static readonly CanvasType PointForceBuilder = new CanvasType(6);
        public static readonly CanvasType Dimension = new CanvasType(7);

        public static readonly CanvasType TextBuilder = new CanvasType(8);

        public static readonly CanvasType MultiLeaderBuilder = new CanvasType(9);

        public static readonly CanvasType ButtonToggleLayerBuilder = new CanvasType(10);
        public static readonly CanvasType CanvasBlockBuilder = new CanvasType(11);

        public static readonly CanvasType CanvasGroupBuilder = new CanvasType(12);

        protected CanvasType(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public bool IsStructure()
        {
            // Inclusive range; PathBuilder at 1 and TextBuilder at 8 fall just outside.
            return this.Value >= 2 && this.Value <= 7;
        }

        public long GetZIndex(int setIndex)
        {
            // A set index below 1 keeps the type's default; otherwise the result is 11 plus the
            // index, so 1 gives 12 and 3 gives 14, at or above every default value.
            if (setIndex < 1)
                return this.Value;

            return 11 + setIndex;
        }
    }
}
