/*
 * One composite-section part: its Guid, its material's Guid, and X and Y offsets, with units and
 * origin not fixed here.
 */
using System;

namespace Domain.DataTransferObject.Section.Composite
{
    public class SectionCompositeDto
    {
        public Guid Guid
        {
            get;
            set;
        }

        public Guid Material
        {
            get;
            set;
        }

        public double OffsetX
        {
            get;
            set;
        }

        public double OffsetY
        {
            get;
            set;
        }
    }
}
