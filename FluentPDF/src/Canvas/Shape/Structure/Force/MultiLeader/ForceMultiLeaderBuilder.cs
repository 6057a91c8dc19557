/*
 * Builds the text label for a force or moment and turns it into a canvas multileader that points
 * at the force symbol. The text comes from the inherited Unicode text builder, which SetBuilder
 * links back to this instance so that its methods keep returning this interface; Build returns to
 * the owning force builder. The owning shape calls AddToCanvas with an anchor and a direction. The
 * text is placed three units along the direction, then aligned and shifted according to the
 * direction. When a group name was given, the label is also registered in a no-overlap group with
 * axis locks chosen from the direction.
 */
using System;
using FluentPDF.Canvas.Content.MultiLeader;
using FluentPDF.Canvas.OverLap;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using FluentPDF.Enum;
using FluentPDF.Text.Unicode;

namespace FluentPDF.Canvas.Shape.Structure.Force.MultiLeader
{
    internal class ForceMultiLeaderBuilder<TBuilder>
        : UnicodeTextBuilder<IForceMultiLeaderBuilder<TBuilder>>, IForceMultiLeaderBuilder<TBuilder>,
            IFluentInterface
    {
        private readonly CanvasObject canvasObject;
        private readonly TBuilder builder;
        private readonly string groupName;
        /// <summary>
        /// Null unless AddToLayer is called, and passed straight to the multileader.
        /// </summary>
        private string layerName;

        public ForceMultiLeaderBuilder(CanvasObject canvasObject, TBuilder builder)
        {
            this.canvasObject = canvasObject;
            this.builder = builder;
            PdfBuilder = canvasObject.PdfBuilder;
            // Links the inherited text methods to this instance so they return
            // IForceMultiLeaderBuilder and the chain can continue.
            SetBuilder(this);
        }
        
        public ForceMultiLeaderBuilder(CanvasObject canvasObject, TBuilder builder, string groupName)
        {
            this.canvasObject = canvasObject;
            this.builder = builder;
            this.groupName = groupName;
            PdfBuilder = canvasObject.PdfBuilder;
            SetBuilder(this);
        }

        public IForceMultiLeaderBuilder<TBuilder> AddToLayer(string inputLayer)
        {
            layerName = inputLayer;
            return this;
        }

        public TBuilder Build()
        {
            return builder;
        }
        
        
        public void AddToCanvas(PdfPoint arrowHead, PdfPoint direction)
        {
            var text = GetText();
            // Blank or whitespace-only text means no leader is drawn at all.
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }

            // Divides by PointToMillimeter, inverting the scaling that the point-moment builder's
            // InsertionPoint applies.
            arrowHead.Scale(1/Conversion.PointToMillimeter);
            var location = arrowHead.DeepCopy().Translate(direction.Scale(3));
            var horizontalAlignment = HorizontalAlignment.Left;
            // A leftward direction right-aligns the text so that it extends away from the anchor.
            if (direction.GetX() < -0.001)
            {
                horizontalAlignment = HorizontalAlignment.Right;
            }
            
            // For a downward direction, the landing position moves by −(lines − 1)·7·1.5 /
            // PointToMillimeter in y, using the font size 7 set below. Three lines give −21 /
            // PointToMillimeter.
            if (direction.GetY() < -0.0001)
            {
                // Splitting on both Environment.NewLine and "\n" counts the lines the same way for
                // either line ending.
                var split = GetText().Split(new[] {Environment.NewLine, "\n"}, StringSplitOptions.None);
                location.Translate(new PdfPoint(0, -(split.Length - 1) * 7 * 1.5f / Conversion.PointToMillimeter));
            }
            
            var multiLeaderBuilder= canvasObject.CanvasBuilder.AddMultiLeader()
                .ArrowHeadLocation(arrowHead.GetX(), arrowHead.GetY())
                .TextLandingPosition(location.GetX(), location.GetY())
                .Append(text)
                .FontSize(7)
                .AddToLayer(layerName)
                .TextAlignment(horizontalAlignment);

            if (!string.IsNullOrEmpty(groupName))
            {
                // Minimum distance 3 and margin 1 apply to this label within the named group.
                var noOverlapMultiLeaderBuilder = multiLeaderBuilder.NoOverLapGroup.AddToNoOverlapGroup(groupName)
                    .SetMinimumDistance(3).SetMargin(1);

                // X is always locked on the side set by the sign of the direction, while Y is
                // locked only when the direction is more vertical than horizontal. For direction
                // (0.5, −0.9), this locks negative X and, since 0.9 > 0.5, positive Y.
                if (direction.GetX() < 0)
                {
                    noOverlapMultiLeaderBuilder.LockPositiveX();
                }
                else
                {
                    noOverlapMultiLeaderBuilder.LockNegativeX();
                }
                
                if (Math.Abs(direction.GetY()) > Math.Abs(direction.GetX()))
                {
                    if (direction.GetY() < 0)
                    {
                        noOverlapMultiLeaderBuilder.LockPositiveY();
                    }
                    else
                    {
                        noOverlapMultiLeaderBuilder.LockNegativeY();
                    }
                }
            }
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
