/*
 * Collects what the 3D model is built from: materials by name, walls, slabs, hollow cores,
 * columns, beams, grid lines and floors, plus the largest X and Y coordinates. The constructor
 * starts every collection empty so callers can add to them without null checks.
 */
using System.Collections.Generic;
using PribeDex.Eyeshot_src.Helpers;

namespace PribeDex.Eyeshot_src.ModelBuilderData
{
    public class ModelBuilderData
    {
        public ModelBuilderData()
        {
            Materials = new Dictionary<string, MaterialViewPort>();
            Walls = new List<WallGeometry>();
            Slabs = new List<SlabGeometry>();
            Beams = new List<BeamGeometry>();
            Columns = new List<SectionGeometry>();
            HollowCores = new List<SectionGeometry>();
            GridLines = new List<ModelGridLine>();
            Floors = new List<Floor>();
        }

        public Dictionary<string, MaterialViewPort> Materials { get; set; }

        public List<WallGeometry> Walls { get; set; }

        public List<SlabGeometry> Slabs { get; set; }

        public List<SectionGeometry> HollowCores { get; set; }

        public List<SectionGeometry> Columns { get; set; }

        public List<BeamGeometry> Beams { get; set; }

        public double MaxXCoordinate { get; set; }

        public double MaxYCoordinate { get; set; }

        public List<ModelGridLine> GridLines { get; set; }

        public List<Floor> Floors { get; set; }

        /// <summary>
        /// Gathers the five element lists into one, in the order slabs, walls, hollow cores,
        /// columns, beams, and hands it to ElementGeometryNameFix; the list holds the same objects,
        /// so any change FixNames makes on an element shows up in the original lists.
        /// </summary>
        public void Test()
        {
            var allItems = new List<ElementGeometry>();
            allItems.AddRange(Slabs);
            allItems.AddRange(Walls);
            allItems.AddRange(HollowCores);
            allItems.AddRange(Columns);
            allItems.AddRange(Beams);

            new ElementGeometryNameFix().FixNames(allItems);
        }
    }
}
