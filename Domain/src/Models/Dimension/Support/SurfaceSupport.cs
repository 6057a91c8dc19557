/*
 * A data holder that ties a surface Geometry to its Stiffnesses, PlasticLimits and Detach setting.
 * Each instance gets a new Guid on creation, while the other properties stay unset until assigned.
 */
using System;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Stiffness;

namespace Domain.Models.Dimension.Support
{
    /// <summary>
    ///     Support for surfaces
    /// </summary>
    public class SurfaceSupport
    {
        public Guid Guid { get; set; } = System.Guid.NewGuid();

        public string Name { get; set; }

        public Geometry Geometry { get; set; }

        public DetachEnum Detach { get; set; }

        public IStiffnesses Stiffnesses { get; set; }

        public IPlasticLimits PlasticLimits { get; set; }
    }
}
