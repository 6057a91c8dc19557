/*
 * Holds the force and moment where bars meet a shell for one load combination, and converts to and
 * from BarShellResultDto. The DTO constructor wraps the DTO's force and moment in new Force
 * objects. ConvertToDto needs both to be concrete Force instances. SwitchSign changes the stored
 * force and moment in place.
 */
using Common.Geometry;
using Domain.DataTransferObject.BarShellResult;
using Domain.Models.Dimension.FEMResult;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.BarShellResult
{
    public class BarShellResult : IBarShellResult, IDto<BarShellResultDto>
    {
        public System.Guid Guid { get; set; }
        public Guid PointConnectionGuid { get; set; }
        public Guid LoadCombinationGuid { get; set; }
        public IForce Force { get; set; }
        public IForce Moment { get; set; }
        public Guid ShellGuid { get; set; }
        public IEnumerable<Guid> BarGuids { get; set; }
        public Point3D Point { get; set; }

        /// <summary>
        /// Starts with a fresh Guid, new Force objects and an empty bar list. Point stays null
        /// until it is set, and DeepCopy calls Point.DeepCopy, so Point must be assigned first.
        /// </summary>
        public BarShellResult()
        {
            Guid = Guid.NewGuid();
            Force = new Force();
            Moment = new Force();
            BarGuids = new List<Guid>();
        }

        public BarShellResult(BarShellResultDto dto)
        {
            Guid = dto.Guid;
            PointConnectionGuid = dto.PointConnectionGuid;
            LoadCombinationGuid = dto.LoadCombinationGuid;
            Force = new Force(dto.Force);
            Moment = new Force(dto.Moment);
            ShellGuid = dto.ShellGuid;
            BarGuids = dto.BarGuids;
            Point = dto.Point;
        }

        /// <summary>
        /// The copy does not take this Guid; the default constructor gives it a new one. BarGuids
        /// is copied into a new list.
        /// </summary>
        public IBarShellResult DeepCopy()
        {
            return new BarShellResult
            {
                LoadCombinationGuid = this.LoadCombinationGuid,
                PointConnectionGuid = this.PointConnectionGuid,
                Force = Force.DeepCopy(),
                Moment = Moment.DeepCopy(),
                ShellGuid = this.ShellGuid,
                BarGuids = BarGuids.ToList(),
                Point = this.Point.DeepCopy(),
            };
        }

        /// <summary>
        /// Force, Moment and the BarGuids collection are shared with the original, so SwitchSign on
        /// the clone also flips the original's values.
        /// </summary>
        public IBarShellResult ShallowCopy()
        {
            return (IBarShellResult)MemberwiseClone();
        }

        public BarShellResultDto ConvertToDto()
        {
            return new BarShellResultDto
            {
                Guid = Guid,
                PointConnectionGuid = PointConnectionGuid,
                LoadCombinationGuid = LoadCombinationGuid,
                Force = ((Force)Force).ConvertToDto(),
                Moment = ((Force)Moment).ConvertToDto(),
                ShellGuid = ShellGuid,
                BarGuids = BarGuids,
                Point = Point,
            };
        }

        public bool AnyLoad()
        {
            if (!Force.IsZero()) return true;
            if (!Moment.IsZero()) return true;
            return false;
        }

        /// <summary>
        /// Changes this object's force and moment in place and returns the same object, so no new
        /// result is made.
        /// </summary>
        public IBarShellResult SwitchSign()
        {
            Force.SwitchSign();
            Moment.SwitchSign();
            return (IBarShellResult)this;
        }

    }
}
