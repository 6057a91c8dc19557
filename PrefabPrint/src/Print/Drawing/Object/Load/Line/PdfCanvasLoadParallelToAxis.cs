/*
 * Draws line loads and shear reactions that act along their own axis, as shear-line shapes on the
 * current PDF canvas. The sign of the value decides which way the shape is drawn: for a positive
 * value it runs from start to end, otherwise the end points are swapped. Reactions whose action
 * does not equal the reaction are first drawn on a copy shifted sideways by a tenth of their
 * offset direction. Each shape gets a reference id from the load's Guid, a tag leader filled
 * through the shared formatter, and a tooltip. Coordinates are scaled by 10 as in the normal-load
 * drawer.
 */
using System;
using FluentPDF.File;
using Common.ExtensionMethods.Geometry;
using FluentPDF.Canvas.Shape.Structure.Force.ShearLineLoad;
using Common.Geometry;
using Domain.Rotation2D;

namespace PrefabPrint.Print.Drawing.Object.Load.Line
{
    public class PdfCanvasLoadParallelToAxis : PdfLoadBuilder<PdfCanvasLoadParallelToAxis>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfLineLoadToolTip pdfLineLoadToolTip;
        private readonly PdfLineLoadTags pdfLineLoadTags;

        public PdfCanvasLoadParallelToAxis(IPdfBuilder pdfBuilder, PdfLineLoadToolTip pdfLineLoadToolTip, PdfLineLoadTags pdfLineLoadTags)
        {
            this.pdfBuilder = pdfBuilder;
            this.pdfLineLoadToolTip = pdfLineLoadToolTip;
            this.pdfLineLoadTags = pdfLineLoadTags;
            SetParent(this);
        }

        /// <summary>
        /// Ignores null. Otherwise it picks the drawing direction from the sign of the segment's
        /// start value, then adds the tag, layer, Guid reference and tooltip before building.
        /// </summary>
        public void Create(Domain.Rotation2D.Loads.Line.ILineSegment2DLoad2D lineSegment2DLoad)
        {
            if (lineSegment2DLoad == null)
            {
                return;
            }

            IShearLineLoadBuilder shearLineLoad;
            // A start value of exactly 0 falls to the reversed branch. For example, a start value
            // of -3 draws the shape from the end point to the start point.
            if (0 < lineSegment2DLoad.LoadSegment.GetStartValue())
            {
                shearLineLoad = pdfBuilder.ContinueCanvas()
                    .AddStructure.Forces.ShearLineLoad()
                         .StartPoint(lineSegment2DLoad.Location.GetStartPoint().X * 10, lineSegment2DLoad.Location.GetStartPoint().Y * 10)
                         .EndPoint(lineSegment2DLoad.Location.GetEndPoint().X * 10, lineSegment2DLoad.Location.GetEndPoint().Y * 10);
            }
            else
            {
                shearLineLoad = pdfBuilder.ContinueCanvas()
                    .AddStructure.Forces.ShearLineLoad()
                         .StartPoint(lineSegment2DLoad.Location.GetEndPoint().X * 10, lineSegment2DLoad.Location.GetEndPoint().Y * 10)
                         .EndPoint(lineSegment2DLoad.Location.GetStartPoint().X * 10, lineSegment2DLoad.Location.GetStartPoint().Y * 10);
            }
            // The tag is built inside the chain, after the end points are set, from the shear
            // variant of the formatter text.
            shearLineLoad
                .AddMultiLeader()
                    .Append(GetTagString(lineSegment2DLoad))
                    .AddToLayer(TagLayerName)
                .Build()
                .AddToLayer(LayerName)
                .ReferenceForThis(lineSegment2DLoad.Guid.ToString())
                .Action.ToolTip(pdfLineLoadToolTip.ToolTip(lineSegment2DLoad, true, true), FluentPDF.Common.Fonts.Regular)
            .Build();
        }

        /// <summary>
        /// Ignores null. The direction, and any offset, come from `LoadParallelToAxisSetDirection`.
        /// The action-equals-reaction marker is added only when that check is true.
        /// </summary>
        public void CreateReaction(Domain.Rotation2D.Reactions.ReactionShearLoad2D lineLoad)
        {
            if (lineLoad == null)
            {
                return;
            }

            IShearLineLoadBuilder shearLineLoad = LoadParallelToAxisSetDirection(lineLoad).AddToLayer(LayerName);
            if (lineLoad.IsActionEqualReaction())
            {
                shearLineLoad.ActionEqualReaction(true);
            }

            shearLineLoad
                .ReferenceForThis(lineLoad.Guid.ToString())
                .AddMultiLeader()
                    .Append(GetTagString(lineLoad))
                    .AddToLayer(TagLayerName)
                .Build()
                .Action.ToolTip(pdfLineLoadToolTip.ToolTip(lineLoad, true, true), FluentPDF.Common.Fonts.Regular)
            .Build();
        }

        /// <summary>
        /// Unlike `Create`, this chooses the direction from `GetShearForcePerUnitLength`, not from
        /// the start value; zero again gives the reversed order.
        /// </summary>
        private IShearLineLoadBuilder LoadParallelToAxisSetDirection(Domain.Rotation2D.Reactions.ReactionShearLoad2D lineLoad)
        {
            if (!lineLoad.IsActionEqualReaction())
            {
                // The offset applies only when action and reaction differ. The local variable is
                // reassigned to the shifted copy, so the points drawn below are the shifted ones.
                lineLoad = OffsetSingleEdgeConnectionShearLineLoad(lineLoad);
            }

            if (0 < lineLoad.GetShearForcePerUnitLength())
            {
                return pdfBuilder.ContinueCanvas()
                    .AddStructure.Forces.ShearLineLoad()
                         .StartPoint(lineLoad.GetStartPoint().X * 10, lineLoad.GetStartPoint().Y * 10)
                         .EndPoint(lineLoad.GetEndPoint().X * 10, lineLoad.GetEndPoint().Y * 10);
            }
            else
            {
                return pdfBuilder.ContinueCanvas()
                    .AddStructure.Forces.ShearLineLoad()
                         .StartPoint(lineLoad.GetEndPoint().X * 10, lineLoad.GetEndPoint().Y * 10)
                         .EndPoint(lineLoad.GetStartPoint().X * 10, lineLoad.GetStartPoint().Y * 10);
            }
        }

        /// <summary>
        /// Adds the same vector to both end points: the offset direction scaled by 0.1. For
        /// example, a direction of (0, 1) gives a shift of (0, 0.1), which after the factor of 10
        /// moves the drawn line by 1 unit.
        /// </summary>
        private static Domain.Rotation2D.Reactions.ReactionShearLoad2D OffsetSingleEdgeConnectionShearLineLoad(Domain.Rotation2D.Reactions.ReactionShearLoad2D lineLoad)
        {
            var newLineLoad = lineLoad.DeepCopy();
            Point2D offsetDirection = lineLoad.GetOffsetDirection().DeepCopy().Scale(0.1);
            newLineLoad.GetStartPoint().Add(offsetDirection);
            newLineLoad.GetEndPoint().Add(offsetDirection);
            return newLineLoad;
        }

        /// <summary>
        /// Same value selection as in the normal-load drawer: length, then the constant value or
        /// the absolute resultant. It returns the shear text rather than the line-load text.
        /// </summary>
        private string GetTagString(Domain.Rotation2D.Loads.Line.ILineSegment2DLoad2D lineLoad2DLoad)
        {
            pdfLineLoadTags.SetLength(lineLoad2DLoad.GetLength());
            if (lineLoad2DLoad.LoadSegment.IsForceConstant())
            {
                pdfLineLoadTags.SetLineLoadValue(lineLoad2DLoad.LoadSegment.GetStartValue());
            }
            else
            {
                pdfLineLoadTags.SetResultantValue(lineLoad2DLoad.LoadSegment.GetResultantAbsolute());
            }
            return pdfLineLoadTags.GetShearString();
        }
    }
}
