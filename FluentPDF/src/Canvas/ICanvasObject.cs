/*
 * Internal contract for a canvas object: bounds, offsets and scaling, creation and its
 * tooltip-closing action, plus type, z-index, reference, layer and group lookups.
 */
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;

namespace FluentPDF.Canvas
{
    internal interface ICanvasObject : IBoundingBox, ICanvasOffsetObjects<ICanvasObject>, IScaleCanvasObjects
    {
        void SetGroup();

        void Create();

        CloseToolTipLayer CreateAction();

        CanvasType GetCanvasType();

        long GetZIndex();

        string GetReferenceName();

        string GetLayerName();

        string GetGroupName();

        ICanvasObject Construct(CanvasObject inputCanvasObject);
    }
}
