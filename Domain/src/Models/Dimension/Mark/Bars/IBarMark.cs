/*
 * A physical bar mark: a bar location mark with a physical alignment, a section type, and start
 * and end sections given by Guid. It also holds separate tension and compression collections of
 * plastic limits, where each entry carries a load combination type.
 */
using System;
using System.Collections.Generic;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;
using Common.Geometry;
using Domain.Models.Dimension.Mark.Bars.Truss;

namespace Domain.Models.Dimension.Mark.Bars
{
    public interface IBarMark : IPhysicalAlignment, IBarLocationMark
    {
        #region Properties
        SectionType SectionType { get; set; }
        Guid StartSection { get; set; }
        Guid EndSection { get; set; }
        IEnumerable<ITrussPlasticLimit> TensionLimit { get; set; }
        IEnumerable<ITrussPlasticLimit> CompressionLimit { get; set; }
        #endregion
    }
}
