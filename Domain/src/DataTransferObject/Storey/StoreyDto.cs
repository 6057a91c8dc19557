/*
 * Holds a storey's Guid, name and Height; the unit and datum of the height are not fixed here.
 */
using System;

namespace Domain.DataTransferObject.Storey
{
    public class StoreyDto
    {
        public Guid Guid
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public double Height
        {
            get;
            set;
        }
    }
}
