/*
 * Multileader builder for point forces that adds one flag: whether the leader starts at the
 * arrow's line end instead of at its head. PointForce.Create reads this flag and reverses the
 * leader direction when it is set.
 */
using FluentPDF.Canvas.Scaling;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Text.Regular;

namespace FluentPDF.Canvas.Shape.Structure.Force.PointForce
{
  internal class PointForceMultiLeaderBuilder:ForceMultiLeaderBuilder<IPointForceBuilder>, IPointForceMultiLeaderBuilder
  {
    private bool insertionPointAtLineEnd = false;

    public PointForceMultiLeaderBuilder(CanvasObject canvasObject, IPointForceBuilder builder) : 
      base(canvasObject, builder)
    {
    }

    public PointForceMultiLeaderBuilder(CanvasObject canvasObject, IPointForceBuilder builder, string groupName) : 
      base(canvasObject, builder, groupName)
    {
    }

    /// <summary>
    /// Calling this with no argument turns the flag on; it returns itself so calls can be chained.
    /// </summary>
    public IPointForceMultiLeaderBuilder InsertionPointAtLineEnd(bool isInsertionPointAtLineEnd = true)
    {
      insertionPointAtLineEnd = isInsertionPointAtLineEnd;
      return this;
    }

    internal bool GetIsInsertionPointAtLineEnd()
    {
      return insertionPointAtLineEnd;
    }
  }
}
