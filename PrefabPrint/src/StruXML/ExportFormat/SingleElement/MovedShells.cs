/*
 * Lays out copies of walls as flat rows for export. Each plane, in the given order, gets its own
 * row, and within that row each storey's walls are placed side by side. GetRotatedWalls stores the
 * walls, storeys and a new output list in fields. Plane and Storey then read those fields and move
 * the shared x and y cursors, so an instance can run only one call at a time. The copies come back
 * sorted by the number after the last dot in their names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Document;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Plane = Common.Geometry.Plane;

namespace PrefabPrint.StruXML.ExportFormat.SingleElement
{
   public class MovedShells
   {
      /// <summary>
      /// Every copy gets this unit quaternion as its new orientation; its squared components add up
      /// to 1/2 + 1/2 = 1.
      /// </summary>
      private readonly Quaternion quaternion = new Quaternion(1 / Math.Sqrt(2), 1 / Math.Sqrt(2), 0, 0);

      public IEnumerable<IElementDefinition<ISlabMark>> GetRotatedWalls(IList<IElementDefinition<ISlabMark>> walls, IList<IStorey> storeys,
                                                                        IEnumerable<Plane> orderedPlanes)
      {
         allStoreys = storeys;
         originalWalls = walls;
         newElements = new List<IElementDefinition<ISlabMark>>();
         // Resetting y here starts each call at row 0; x is reset for each storey in Plane.
         y = 0;

         foreach (var plane in orderedPlanes)
         {
            Plane(plane);
         }

         // Sorts by the integer after the last '.' in each copy's name, e.g. "W.12" gives 12.
         // int.Parse throws FormatException when that part is not an integer, including a name
         // with no dot that is not itself a number.
         return newElements.OrderBy(elementDefinition => int.Parse(elementDefinition.Element.Name.Split('.').Last()));
      }

      private void Plane(Plane plane)
      {
         // A wall for which IsOnPlane holds on several planes is copied once for each of those
         // planes.
         var wallsOnPlane = originalWalls.Where(x => x.IsOnPlane(plane)).ToList();
         // The 2D line used to order this plane's walls is where the plane meets the horizontal
         // plane z = 0.
         var line2D = plane.GetLineIntersectingPlanes(HorizontalPlane).GetLine2D();
         foreach (var storey in allStoreys)
         {
            // Each storey of a plane starts again at x = 0, so storeys in one row share x
            // positions and differ only in z.
            x = 0;
            Storey(storey, line2D, wallsOnPlane);
         }

         // Rows are 5 units apart in y, and this step is taken even when the plane had no walls.
         y += 5;
      }

      private void Storey(IStorey storey, Line2D line2D, IEnumerable<IElementDefinition<ISlabMark>> wallsOnPlane)
      {
         // Walls are matched to the storey by its Guid, so a wall whose storey Guid is not in the
         // list is never placed.
         var wallsOnStorey = wallsOnPlane.Where(elementDefinition => elementDefinition.Element.Storey == storey.Guid).ToList();
         var wallMarkOrder = ElementLineOrder(wallsOnStorey, line2D);


         // Descending order puts the wall with the largest value along the line first, at x = 0.
         foreach (var guid in wallMarkOrder.OrderByDescending(x => x.Value)
                                                  .Select(x => x.Key))
         {
            // First cannot fail here, because every key came from wallsOnStorey. The orientation
            // and placement set below are written on the DeepCopy result, not on the wall in
            // wallsOnStorey.
            var element = wallsOnStorey.First(elementDefinition => elementDefinition.Element.Guid == guid).DeepCopy();
            var maximumPoint = element.GetBoundingBox3D().MaximumPoint;
            var minimumPoint = element.GetBoundingBox3D().MinimumPoint;
            ((Point2D) minimumPoint.Subtract(element.Element.Placement)).Rotate(element.Element.Quaternion.DeepCopy().Inverse())
                                                                       .Rotate(quaternion);
            ((Point2D) maximumPoint.Subtract(element.Element.Placement)).Rotate(element.Element.Quaternion.DeepCopy().Inverse())
                                                                       .Rotate(quaternion);
            var boundingBox3D = new BoundingBox3D(minimumPoint, maximumPoint);

            // z is the storey height minus 1.5 minus the box's Z size, e.g. 3.0 - 1.5 - 0.2 = 1.3.
            var z = storey.Height - 1.5 - boundingBox3D.Size.Z;
            element.Element.Quaternion = quaternion;
            element.Element.Placement = new Point3D(x, y, z);
            newElements.Add(element);
            // The next wall starts 3 units past this one's X size: a first wall 4 wide at x = 0
            // puts the next at x = 7.
            x += 3 + boundingBox3D.Size.X;
         }
      }

      /// <summary>
      /// Horizontal plane through the origin with normal (0, 0, 1), i.e. z = 0.
      /// </summary>
      private static readonly Plane HorizontalPlane = global::Common.Geometry.Plane.NewPlane()
                                                           .PointOnPlane(0, 0, 0)
                                                           .NormalVector(0, 0, 1);

      private IList<IStorey> allStoreys;
      private IList<IElementDefinition<ISlabMark>> originalWalls;
      private List<IElementDefinition<ISlabMark>> newElements;
      /// <summary>
      /// Layout cursors shared by Plane and Storey: x moves along a row and y selects the row.
      /// </summary>
      private double x;
      private double y;


      /// <summary>
      /// Maps each wall Guid to the GetLambdaToNearestPoint value of its bounding box minimum point
      /// on the line. Dictionary.Add throws ArgumentException if two walls share a Guid.
      /// </summary>
      private static IDictionary<Guid, double> ElementLineOrder(IEnumerable<IElementDefinition<ISlabMark>> walls, Line2D line)
      {
         var dictionary = new Dictionary<Guid, double>();
         foreach (var element in walls)
         {
            var startPoint = new Point2D(element.GetBoundingBox3D()
                                                .MinimumPoint);

            dictionary.Add(element.Element.Guid, line.GetLambdaToNearestPoint(startPoint));
         }

         return dictionary;
      }
   }
}
