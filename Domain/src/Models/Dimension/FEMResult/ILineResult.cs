/*
 * One sample along a result line: a placement value with force and moment vectors. GetForceValue
 * reduces the sample to the single number for a ForceType, and the zero tests accept an optional
 * decimal tolerance.
 */
using Common.FileManagement;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.FEMResult;

public interface ILineResult : ICloneable<ILineResult>, IObjectRotation<ILineResult>
{
    double Placement { get; set; }
    IForce Force { get; set; }
    IForce Moment { get; set; }
    ILineResult SwitchSign();
    bool IsZero();
    bool IsZero(int decimalTolerance);
    double GetForceValue(ForceType forceType);
}
