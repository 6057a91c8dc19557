/*
 * Re-expresses points and directions given relative to one element pose in another pose. A point
 * has the old location subtracted and the inverse old rotation applied, then gets the new rotation
 * and has the new location added. Directions skip both translations and only go through the two
 * rotations.
 */
using Common.Geometry;

namespace PrefabPrint.StruXML.ExportFormat.SingleElement
{
    public class RotateBetweenElement
    {
        private readonly Point3D previouslyLocation;
        private readonly Quaternion previouslyRotation;
        private readonly Point3D newLocation;
        private readonly Quaternion newRotation;

        public RotateBetweenElement(Point3D previouslyLocation, Quaternion previouslyRotation, Point3D newLocation, Quaternion newRotation)
        {
            this.previouslyLocation = previouslyLocation;
            // Stores the inverse of the old rotation, taken on a DeepCopy rather than on the
            // argument itself, so both methods can undo the old rotation directly.
            this.previouslyRotation = previouslyRotation.DeepCopy().Inverse();
            this.newLocation = newLocation;
            this.newRotation = newRotation;
        }

        public Point3D RotatePlacement(Point3D point)
        {
            return point
                .Subtract(previouslyLocation)
                .Rotate(previouslyRotation)
                .Rotate(newRotation)
                .Add(newLocation);
        }

        public Point3D RotateDirection(Point3D direction)
        {
            return direction.Rotate(previouslyRotation).Rotate(newRotation);
        }
    }
}
