/*
 * Draws normal line loads and normal reactions onto the current PDF canvas through the fluent
 * builder from `IPdfBuilder`. Each public method ignores null input, builds a tag text, then
 * chains a line-load shape with scaled end points, values, colours, layers, a tooltip and a
 * multi-leader carrying the tag. Model coordinates are multiplied by 10 before drawing, so a point
 * at (1.5, 2) is placed at (15, 20). The tag formatter is one shared instance that `GetTagString`
 * fills anew before each read, so calls must stay sequential.
 */
using System;
using FluentPDF.File;
using Common.ExtensionMethods.Geometry;

namespace PrefabPrint.Print.Drawing.Object.Load.Line
{
    public class PdfCanvasLoadNormalToAxis : PdfLoadBuilder<PdfCanvasLoadNormalToAxis>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfLineLoadToolTip pdfLineLoadToolTip;
        private readonly PdfLineLoadTags pdfLineLoadTags;

        public PdfCanvasLoadNormalToAxis(IPdfBuilder pdfBuilder, PdfLineLoadToolTip pdfLineLoadToolTip, PdfLineLoadTags pdfLineLoadTags)
        {
            this.pdfBuilder = pdfBuilder;
            this.pdfLineLoadToolTip = pdfLineLoadToolTip;
            this.pdfLineLoadTags = pdfLineLoadTags;
            SetParent(this);
        }

        /// <summary>
        /// Does nothing for null. Otherwise it draws the load in a single blue colour, whatever the
        /// sign of its values, with a tooltip and a tag leader on the separate tag layer.
        /// </summary>
        public void Create(Domain.Rotation2D.Loads.Line.NormalLineLoad2D lineLoad2DLoad)
        {
            if (lineLoad2DLoad == null)
            {
                return;
            }

            // The tag is computed before the canvas chain starts, because building it mutates the
            // shared formatter.
            string tag = GetTagString(lineLoad2DLoad);

            pdfBuilder.ContinueCanvas()
                   .AddStructure.Forces.LineLoad()
                        .StartPoint(lineLoad2DLoad.GetStartPoint().X * 10, lineLoad2DLoad.GetStartPoint().Y * 10)
                        .EndPoint(lineLoad2DLoad.GetEndPoint().X * 10, lineLoad2DLoad.GetEndPoint().Y * 10)
                        .StartValue(lineLoad2DLoad.GetStartValue())
                        .EndValue(lineLoad2DLoad.GetEndValue())
                        .Color(FluentPDF.Enum.Color.Blue)
                        .AddToLayer(LayerName)
                        .Action
                            .
                            ToolTip(pdfLineLoadToolTip.ToolTip(lineLoad2DLoad, false, true), FluentPDF.Common.Fonts.Regular)
                        .
                        AddMultiLeader()
                            .Append(tag)
                            .AddToLayer(TagLayerName)
                        .Build()
                   .Build();
        }

        /// <summary>
        /// Unlike `Create`, this colours each end by sign, red for tension and blue for
        /// compression. It also adds the icon shown when the action equals the reaction, and sets
        /// the tooltip last.
        /// </summary>
        public void CreateReaction(Domain.Rotation2D.Reactions.ReactionNormalLoad2D reaction)
        {
            if (reaction == null)
            {
                return;
            }

            string tag = GetTagString(reaction);

            // Tension flags are the negation of the reaction's compression flags, so a value that
            // is not marked as compression is drawn as tension.
            pdfBuilder.ContinueCanvas()
                   .AddStructure.Forces.LineLoad()
                        .StartPoint(reaction.GetStartPoint().X * 10, reaction.GetStartPoint().Y * 10)
                        .EndPoint(reaction.GetEndPoint().X * 10, reaction.GetEndPoint().Y * 10)
                        .StartValue(reaction.GetStartValue())
                        .EndValue(reaction.GetEndValue())
                        .TensionColor(FluentPDF.Enum.Color.Red)
                        .CompressionColor(FluentPDF.Enum.Color.Blue)
                        .AddToLayer(LayerName)
                        .AddMultiLeader()
                            .Append(tag)
                            .AddToLayer(TagLayerName)
                        .Build()
                        .AddReactionEqualActionIcon(reaction.IsActionEqualReaction())
                        .IsStartValueTension(!reaction.IsStartValueCompression)
                        .IsEndValueTension(!reaction.IsEndValueCompression)
                        .Action
                            .ToolTip(pdfLineLoadToolTip.ToolTip(reaction, false, true), FluentPDF.Common.Fonts.Regular)
                   .Build();
        }

        /// <summary>
        /// The length is always set. A constant load is tagged with its start value as a value per
        /// length, and a varying load with its absolute resultant. The line-load text is then read
        /// from the formatter.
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
            return pdfLineLoadTags.GetLineLoadString();
        }
    }
}
