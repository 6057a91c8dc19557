/*
 * Plain data holder that pairs a grid line with a wall element definition; both properties can be
 * set and neither is checked.
 */
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;

namespace PrefabPrint.StruXML.ExportFormat.SingleElement
{
   public class WallGridLineStorey
   {
      public IGridLine GridLine { get; set; }

      public IElementDefinition<ISlabMark> Wall { get; set; }
   }
}
