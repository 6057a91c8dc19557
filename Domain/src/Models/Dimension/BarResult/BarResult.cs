/*
 * Stores one scalar bar result: the value of one force type at a placement along a bar, under one
 * load combination. DeepCopy and ShallowCopy both return a new object that carries the same field
 * values.
 */
using Domain.DataTransferObject.Enums;
using System;

namespace Domain.Models.Dimension.BarResult
{
    public class BarResult
    {

        public Guid BarGuid { get; set; }
        public Guid LoadCombinationGuid { get; set; }

        public double Placement { get; set; }
        public double Value { get; set; }
        public ForceType ForceType { get; set; }

        public BarResult DeepCopy()
        {
            return new BarResult
            {
                BarGuid = BarGuid,
                LoadCombinationGuid = LoadCombinationGuid,
                Placement = Placement,
                Value = Value,
                ForceType = ForceType,
            };
        }

        public BarResult ShallowCopy()
        {
            return (BarResult)MemberwiseClone();
        }

        
        public BarResult() { }
    }
}
