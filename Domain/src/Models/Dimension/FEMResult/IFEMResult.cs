/*
 * FEM results along one line of an element for one load combination, stored as a list of
 * ILineResult samples. The evaluation methods take a ForceType, bounds y1 and y2, and extra forces
 * and moments at the left and right ends. Resultant defaults its additions to zero. The Trapeze,
 * Elastic, Plastic and Eccentricity methods require all four additions.
 */
using Common.FileManagement;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;
using System;
using System.Collections.Generic;

namespace Domain.Models.Dimension.FEMResult;

public interface IFEMResult : IModel, ICloneable<IFEMResult>, IObjectRotation<IFEMResult>
{
    Guid LoadCombinationGuid { get; set; }
    Guid ElementGuid { get; set; }
    int LineIndex { get; set; }
    IList<ILineResult> LineResults { get; set; }
    double Length { get; set; }
    bool MovingLocal { get; set; }
    IEnumerable<double> GetForceValues(ForceType forceType);
    /// <summary>
    /// The two flags let the caller state whether tension values and compression values count
    /// toward the absolute maximum.
    /// </summary>
    double AbsMax(ForceType forceType, bool isTensionAllowed, bool isCompressionAllowed);

    double Resultant(ForceType forceType, double y1, double y2, double addForceLeft = 0.0,
        double addForceRight = 0.0);

    /// <summary>
    /// The parameter order differs from Resultant and TrapezeLeft: there is no addForceLeft, so a
    /// positional call written for those methods would shift each value into the wrong parameter
    /// here.
    /// </summary>
    double ResultantMoment(ForceType forceType, double y1, double y2, double addForceRight = 0.0,
        double addMomentLeft = 0.0, double addMomentRight = 0.0);

    double TrapezeLeft(ForceType forceType, double y1, double y2, double addForceLeft, double addForceRight,
        double addMomentLeft, double addMomentRight);

    double TrapezeRight(ForceType forceType, double y1, double y2, double addForceLeft, double addForceRight,
        double addMomentLeft, double addMomentRight);

    double ElasticLeft(ForceType forceType, double y1, double y2, double addForceLeft, double addForceRight,
        double addMomentLeft, double addMomentRight);

    double ElasticRight(ForceType forceType, double y1, double y2, double addForceLeft, double addForceRight,
        double addMomentLeft, double addMomentRight);

    double Plastic(ForceType forceType, double y1, double y2, double addForceLeft, double addForceRight,
        double addMomentLeft, double addMomentRight);

    double Eccentricity(ForceType forceType, double y1, double y2, double addForceLeft, double addForceRight,
        double addMomentLeft, double addMomentRight);

    /// <summary>
    /// Uses only the bounds and force type, with none of the end additions.
    /// </summary>
    bool PosNeg(ForceType forceType, double y1, double y2);

    /// <summary>
    /// Returns another IFEMResult for the span from start to end, with a flag for opposite
    /// direction.
    /// </summary>
    IFEMResult FEMResultToFEMResultByElement(double start, double end, bool oppositeDirection);
}
