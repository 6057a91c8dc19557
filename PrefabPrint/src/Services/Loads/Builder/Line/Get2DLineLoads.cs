/*
 * Turns 3D line loads into 2D loads seen through a quaternion and hands them to joiners that merge
 * neighbouring segments. Force loads give a part normal to the line and a part parallel to it, and
 * moment loads give a parallel part only. Before the join, each list keeps only loads that are
 * valid and carry a load.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Rotation2D.Loads.Line;
using Domain.Settings;

namespace PrefabPrint.Services.Loads.Builder.Line
{
    public class Get2DLineLoads
    {
        private readonly IDecimalSettings decimalSettings;
        /// <summary>
        /// A joiner keeps its working list in fields, so one instance must not run two joins at the
        /// same time.
        /// </summary>
        private readonly JoinLineLoads2D<NormalLineLoad2D> normalForceJoinMethod;
        private readonly JoinLineLoads2D<LoadParallelToLine2D> shearForceJoinMethod;

        public Get2DLineLoads(IDecimalSettings decimalSettings, JoinLineLoads2D<NormalLineLoad2D> normalForceJoinMethod, JoinLineLoads2D<LoadParallelToLine2D> shearForceJoinMethod)
        {
            this.decimalSettings = decimalSettings;
            this.normalForceJoinMethod = normalForceJoinMethod;
            this.shearForceJoinMethod = shearForceJoinMethod;
        }

        public IEnumerable<NormalLineLoad2D> GetJoinedLineLoadsNormalToAxis(IEnumerable<ILineLoad3D> loads, Quaternion quaternion)
        {
            var normalLineLoads = new List<NormalLineLoad2D>();
            // Only Force loads pass here. Moment loads go through
            // GetJoinedLineMomentParallelToAxis.
            foreach (ILineLoad3D lineLoad3D in loads.Where(x => x.LoadType == LoadType.Force))
            {
                NormalLineLoad2D normalLineLoad = new(decimalSettings, lineLoad3D, quaternion);
                // Both checks must pass, so a projection with no load in this direction is dropped
                // instead of joined.
                if (normalLineLoad.IsValid() && normalLineLoad.AnyLoad())
                {
                    normalLineLoads.Add(normalLineLoad);
                }
            }

            // The result can be shorter than the input when adjacent constant segments are merged.
            return normalForceJoinMethod.Join(normalLineLoads);
        }

        public IEnumerable<LoadParallelToLine2D> GetJoinedLineLoadsParallelToAxis(IEnumerable<ILineLoad3D> loads, Quaternion quaternion)
        {
            var loadParallelToLine2Ds = new List<LoadParallelToLine2D>();
            foreach (ILineLoad3D lineLoad3D in loads.Where(x => x.LoadType == LoadType.Force))
            {
                LoadParallelToLine2D loadParallelToLine2D = new LoadParallelToLine2D(decimalSettings, lineLoad3D, quaternion);
                if (loadParallelToLine2D.IsValid() && loadParallelToLine2D.AnyLoad())
                {
                    loadParallelToLine2Ds.Add(loadParallelToLine2D);
                }
            }

            return shearForceJoinMethod.Join(loadParallelToLine2Ds);
        }

        public IEnumerable<LoadParallelToLine2D> GetJoinedLineMomentParallelToAxis(IEnumerable<ILineLoad3D> loads, Quaternion quaternion)
        {
            var loadParallelToLine2Ds = new List<LoadParallelToLine2D>();
            // These are the same steps as the force case, but only Moment loads are projected, and
            // the result goes through the same parallel-load joiner.
            foreach (ILineLoad3D lineLoad3D in loads.Where(x => x.LoadType == LoadType.Moment))
            {
                LoadParallelToLine2D loadParallelToLine2D = new LoadParallelToLine2D(decimalSettings, lineLoad3D, quaternion);
                if (loadParallelToLine2D.IsValid() && loadParallelToLine2D.AnyLoad())
                {
                    loadParallelToLine2Ds.Add(loadParallelToLine2D);
                }
            }

            return shearForceJoinMethod.Join(loadParallelToLine2Ds);
        }
    }
}
