/*
 * Turns StruXML force-load data into domain values: the load type, the numeric value of a location
 * value, and a near-zero test.
 */
using System;
using Domain.DataTransferObject.Enums;
using PribeDex.Interop.StruXml.Data;

namespace PrefabPrint.Implementations.Converter.StruXML.DefaultPropertyConverter
{
    public class StruXMLLoadConverter
    {

        public LoadType ConvertLoadType(Force_load_type loadType)
        {
            return loadType switch
            {
                Force_load_type.LINEAR => LoadType.Force,
                Force_load_type.QUADRATIC => LoadType.Moment,
                _ => throw new ArgumentOutOfRangeException(nameof(loadType), loadType, null),
            };
        }

        public double LoadValue(Location_value locationValue)
        {
            if (locationValue == null)
            {
                throw new ArgumentNullException(nameof(locationValue));
            }

            return locationValue.Val;
        }

        public bool LoadIsApproximately0(double load)
        {
            // The tolerance is 1e-6 on the absolute value, strictly less than: 5e-7 and -5e-7
            // count as zero, 1e-6 does not.
            return Math.Abs(load) < Math.Pow(10, -6);
        }
    }
}
