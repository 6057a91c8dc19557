/*
 * Stores the force and moment reaction at one support for one load combination. It inherits its
 * fields from PointSupportResultDto, so ConvertToDto returns the object itself.
 */
using Common.FileManagement;
using Common.Geometry;
using Domain.DataTransferObject.DimensionResult;
using System;

namespace Domain.Models.Dimension.DimensionResult
{
    public class PointSupportResult : PointSupportResultDto, IPointSupportResult, IDto<PointSupportResultDto>
    {
        public PointSupportResult()
        {
            Guid = Guid.NewGuid();
            Force = new Point3D();
            Moment = new Point3D();
        }

        public PointSupportResult(PointSupportResultDto dto)
        {
            Guid = dto.Guid;
            LoadCombinationGuid = dto.LoadCombinationGuid;
            SupportGuid = dto.SupportGuid;
            Force = dto.Force;
            Moment = dto.Moment;
        }


        /// <summary>
        /// True when either the force or the moment is nonzero, as judged by IsZero on each.
        /// </summary>
        public bool AnyLoad()
        {
            if (!Force.IsZero()) return true;
            if (!Moment.IsZero()) return true;
            return false;
        }

        /// <summary>
        /// Flips the stored force and moment in place and returns the same object, so the caller's
        /// instance changes too.
        /// </summary>
        public IPointSupportResult SwitchSign()
        {
            Force.SwitchSign();
            Moment.SwitchSign();
            return this;
        }

        /// <summary>
        /// The copy gets a fresh Guid from the default constructor instead of this one.
        /// </summary>
        public IPointSupportResult DeepCopy()
        {
            return new PointSupportResult
            {
                LoadCombinationGuid = this.LoadCombinationGuid,
                SupportGuid = this.SupportGuid,
                Force = this.Force.DeepCopy(),
                Moment = this.Moment.DeepCopy()
            };
        }

        public IPointSupportResult ShallowCopy()
        {
            return (IPointSupportResult)MemberwiseClone();
        }

        public PointSupportResultDto ConvertToDto()
        {
            return this;
        }
    }
}
