/*
 * Draws point forces and point moments onto the PDF canvas and adds one hide-layer button per load
 * type to the left side panel. Create maps the load's placement into 2D with the building location
 * quaternion, multiplies it by 10 for the canvas, and dispatches on load type. Each path returns
 * true only if something was drawn, and loads whose size is below the document's rounding
 * precision are skipped. The two button flags are shared state: AddButtonLayer adds each button at
 * most once until Clear resets them.
 */
using System;
using System.Text;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Selector;
using FluentPDF.Canvas.Content;
using FluentPDF.Canvas.Content.ButtonToggle;
using FluentPDF.Canvas.Shape.Structure.Force.Moment;
using FluentPDF.Canvas.Shape.Structure.Force.PointForce;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Text.Regular;
using PrefabPrint.Print.Drawing.Icons;
using static Common.ExtensionMethods.ExtensionMethods;

namespace PrefabPrint.Print.Drawing.Object.Load.Point
{
    public class PdfCanvasPointLoad : Common.Interfaces.Common.IClear<PdfCanvasPointLoad>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly PdfIcons pdfIcons;
        /// <summary>
        /// Guard flags for AddButtonLayer, set once the force or moment button has been added and
        /// reset only by Clear.
        /// </summary>
        private bool pointLoadLayerIconAdded;
        private bool momentLoadLayerIconAdded;
        private readonly PdfPointLoadToolTip pdfPointLoadToolTip;

        private readonly Common.Language.Mechanics.MechanicsLanguage mechanicsLanguage = new Common.Language.Mechanics.MechanicsLanguage();

        public PdfCanvasPointLoad(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, PdfIcons pdfIcons, PdfPointLoadToolTip pdfPointLoadToolTip)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.pdfIcons = pdfIcons;
            this.pdfPointLoadToolTip = pdfPointLoadToolTip;
        }

        public bool Create(IPointLoad pointLoad, string referenceName, string layerName = null, string layerNameTag = null, bool isTensile = false, bool isCompression = false, bool actionEqualReaction = false, string loadCombinationText = "")
        {
            var location = buildingSelector.Location.Get.Quaternion();

            // Canvas coordinates are model coordinates times 10; the tool tips scale the point
            // back by 0.1.
            var point = pointLoad.Placement.TransformToPoint2D(location).Scale(10);

            switch (pointLoad.LoadType)
            {
                case LoadType.Force:
                    // A force whose direction equals the location's forward vector is not drawn,
                    // and Create reports false.
                    if (location.GetForwardVector().Equals(pointLoad.Direction))
                    {
                        return false;

                    }

                    // isTensile is passed positionally as insertionPointEndArrowValue, so tensile
                    // forces are drawn with the insertion point at the line end.
                    return CreateForce(point, pointLoad, referenceName, isTensile, isCompression, layerName, layerNameTag, actionEqualReaction, loadCombinationText);
                case LoadType.Moment:
                    return CreateMoment(point, pointLoad, referenceName, layerName, layerNameTag, loadCombinationText);
                default:
                    // Any load type other than Force or Moment is logged and then throws.
                    IoC.Logger.Error("Load type does not exist.");
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Resets both flags so the next AddButtonLayer calls add the layers and buttons again.
        /// </summary>
        public PdfCanvasPointLoad Clear()
        {
            pointLoadLayerIconAdded = false;
            momentLoadLayerIconAdded = false;
            return this;
        }

        /// <summary>
        /// Each load type gets its own layer, hidden in the layer list, and a 30-wide button placed
        /// from the lower-left corner of the object referenced as LeftSidePanel.
        /// </summary>
        public void AddButtonLayer(LoadType loadType, string layerName)
        {
            var pdfBuilderFacade = pdfBuilder.ContinueCanvas();
            var leftLowerCorner = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();
            switch (loadType)
            {
                case LoadType.Force:
                    // A second call for the same type returns here even with a different layer
                    // name, so only the first name is used until Clear.
                    if (pointLoadLayerIconAdded) return;
                    pdfBuilderFacade
                        .Layer.Name(layerName).HideInLayers()
                        .Build();
                    pdfBuilderFacade
                        .AddHideLayerButton().RelativeToCanvas(leftLowerCorner.GetX(), leftLowerCorner.GetY()).Width(30).Height(12)
                        .VerticalAlignment(VerticalAlignment.Middle)
                        .SetBuildReference("LeftSidePanel")
                        .Icon(pdfIcons.PointLoad.GetNameReference())
                        .Description(mechanicsLanguage.PointLoads.UppercaseFirst())
                        .AddToLayer(layerName)
                        .Build();
                    pointLoadLayerIconAdded = true;
                    break;
                case LoadType.Moment:
                    if (momentLoadLayerIconAdded) return;
                    pdfBuilderFacade
                        .Layer.Name(layerName).HideInLayers()
                        .Build();
                    pdfBuilderFacade
                        .AddHideLayerButton().RelativeToCanvas(leftLowerCorner.GetX(), leftLowerCorner.GetY()).Width(30).Height(13)
                        .VerticalAlignment(VerticalAlignment.Middle)
                        .SetBuildReference("LeftSidePanel")
                        .Icon(pdfIcons.PointMomentIcon.GetNameReference())
                        .Description(mechanicsLanguage.Moments.UppercaseFirst())
                        .AddToLayer(layerName)
                        .Build();
                    momentLoadLayerIconAdded = true;
                    break;
                default:
                    // Only Force and Moment are handled; any other value throws.
                    throw new ArgumentOutOfRangeException(nameof(loadType), loadType, null);
            }
        }
        private bool CreateForce(Point2D point, IPointLoad pointLoad, string referenceName, bool insertionPointEndArrowValue, bool isCompression, string layerName, string layerNameTag, bool actionEqualReaction = false, string appendToToolTip = "")
        {
            var location = buildingSelector.Location.Get.Quaternion();
            // The angle rotates the drawn arrow, while the load vector is rotated into 2D
            // separately below.
            var angle = pointLoad.Get2DRotationAngle(location);

            var load = pointLoad.GetRotatedLoad2D(location, 3);
            // Skips loads shorter than 10^-d, where d is the document's decimal rounding. With d =
            // 2, a load of length 0.004 is dropped and false is returned.
            if (Math.Abs(load.GetLength()) < Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
            {
                return false;
            }

            // When tips are disabled, ForceToolTip returns null and the StringBuilder starts
            // empty; any load combination text is still appended after a line break.
            var stringBuilderToolTip = new StringBuilder(pdfPointLoadToolTip.ForceToolTip(load.DeepCopy(), point.DeepCopy().Scale(0.1)));
            if (!string.IsNullOrWhiteSpace(appendToToolTip))
            {
                stringBuilderToolTip.AppendLine().Append(appendToToolTip);
            }

            // Compression forces are drawn red, all others blue.
            var pdfCanvasPointMomentBuiler = pdfBuilder.ContinueCanvas()
                .AddStructure.Forces.PointForce()
                .InsertionPoint(point.X, point.Y)
                .Value(load.GetLength())
                .Rotate(angle)
                .ReferenceForThis(referenceName)
                .Color(isCompression ? Color.Red : Color.Blue)
                .Action
                .ToolTip(stringBuilderToolTip, Fonts.Regular)
                .IsCompression(isCompression)
                .ActionEqualReaction(actionEqualReaction)
                .AddToLayer(layerName)
                .InsertionPointAtLineEnd(insertionPointEndArrowValue);

            // The Q label is added only when layerName is given; it goes on layerNameTag and shows
            // the absolute length in kN.
            if (!string.IsNullOrWhiteSpace(layerName))
            {

                pdfCanvasPointMomentBuiler.AddMultiLeader()
                    .AddToLayer(layerNameTag)
                    .Append("Q").AppendEqual().Append(Math.Abs(load.GetLength())).Append(" kN")
                    .Build();
            }

            pdfCanvasPointMomentBuiler.Build();

            return true;
        }

        private bool CreateMoment(Point2D point, IPointLoad pointLoad, string referenceName, string layerName, string layerNameTag, string appendToToolTip = "")
        {
            // The inverted location quaternion takes the moment direction back into local axes,
            // and after scaling by the load value its Z component is the signed moment. For
            // example, with the identity rotation, direction (0, 0, -1) and value 5 give -5.
            var rotationQuaternion = buildingSelector.Location.Get.Quaternion().DeepCopy().Inverse();
            var momentValue = pointLoad.Direction.DeepCopy().TransformPoint(rotationQuaternion).Scale(pointLoad.Value).Z;

            // This uses the same rounding threshold as forces: smaller moments draw nothing and
            // return false.
            if (Math.Abs(momentValue) > Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
            {
                var toolTip = new StringBuilder(pdfPointLoadToolTip.MomentToolTip(momentValue, point.DeepCopy().Scale(0.1)));
                if (!string.IsNullOrWhiteSpace(appendToToolTip))
                {
                    toolTip.AppendLine().Append(appendToToolTip);
                }

                var pdfCanvasPointMomentBuiler = pdfBuilder.ContinueCanvas()
                    .AddStructure.Forces.PointMoment()
                    .InsertionPoint(point.X, point.Y)
                    .CounterClockWise()
                    .Value(momentValue)
                    .Color(Color.Blue)
                    .AddToLayer(layerName)
                    .Action
                    .ToolTip(toolTip, Fonts.Regular);

                // Arrows default to counterclockwise and flip to clockwise for a negative value,
                // so the -5 example is drawn clockwise and labelled M = 5 kNm.
                if (momentValue < 0)
                {
                    pdfCanvasPointMomentBuiler.ClockWise();
                }

                // As for forces, whether a label is added depends on layerName, but the label is
                // placed on layerNameTag.
                if (!string.IsNullOrWhiteSpace(layerName))
                {
                    pdfCanvasPointMomentBuiler.AddMultiLeader()
                        .AddToLayer(layerNameTag)
                        .Append("M").AppendEqual().Append(Math.Abs(momentValue)).Append(" kNm")
                        .Build();
                }

                pdfCanvasPointMomentBuiler.Build();
                return true;
            }

            return false;
        }
    }
}
