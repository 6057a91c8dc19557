/*
 * Holds the internal forces and moments along one line of a structural element for one load
 * combination, as a list of points, each with a position along the line and force and moment
 * vectors. Queries pick one of six components and treat each pair of neighbouring points as a
 * linear segment. Resultant gives the mean intensity over a window and ResultantMoment its mean
 * first moment, and LineResultFunction turns the two into end values, eccentricity and elastic or
 * plastic peaks. FEMResultToFEMResultByElement cuts the list down to one element's span, and
 * Rotate changes the stored vectors in place.
 */
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.FEMResult;
using Domain.Models.Dimension.FEMResult.Functions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.FEMResult
{
    public class FEMResult : IFEMResult, IDto<FEMResultDto>
    {
        public FEMResult()
        {
        }

        public FEMResult(FEMResultDto dto)
        {
            Guid = dto.Guid;
            LoadCombinationGuid = dto.LoadCombinationGuid;
            ElementGuid = dto.ElementGuid;
            LineIndex = dto.LineIndex;

            Length = dto.Length;
            MovingLocal = dto.MovingLocal;

            // Each DTO point becomes a LineResult with its own Force and Moment objects built from
            // the DTO values.
            LineResults = new List<ILineResult>(dto.LineResults.Select(lineResultDto => new LineResult(lineResultDto)).ToList());
        }
         
        /// <summary>
        /// Defaults to a fresh identifier; the DTO constructor and DeepCopy overwrite it with a
        /// stored one.
        /// </summary>
        public Guid Guid { get; set; } = System.Guid.NewGuid();
        public Guid LoadCombinationGuid { get; set; }
        public Guid ElementGuid { get; set; }
        public IList<ILineResult> LineResults { get; set; } = new List<ILineResult>();

        public int LineIndex { get; set; }
        public double Length { get; set; }
        public bool MovingLocal { get; set; }

        public IEnumerable<double> GetForceValues(ForceType forceType)
        {
            // A null list gives an empty sequence here; the other queries need a non-null
            // LineResults.
            if (LineResults == null) return new List<double>();

            switch (forceType)
            {
                case ForceType.ForceX: return LineResults.Select(x => x.Force.X).ToList();
                case ForceType.ForceY: return LineResults.Select(x => x.Force.Y).ToList();
                case ForceType.ForceZ: return LineResults.Select(x => x.Force.Z).ToList();
                case ForceType.MomentX: return LineResults.Select(x => x.Moment.X).ToList();
                case ForceType.MomentY: return LineResults.Select(x => x.Moment.Y).ToList();
                case ForceType.MomentZ: return LineResults.Select(x => x.Moment.Z).ToList();
                default: throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        /// <summary>
        /// Starts from zero, so the result is 0 when no value passes the sign filter. Positive
        /// values count only if tension is allowed and negative ones only if compression is
        /// allowed; for values 3 and -5 with only tension allowed the result is 3.
        /// </summary>
        public double AbsMax(ForceType forceType, bool isTensionAllowed, bool isCompressionAllowed)
        {
            var absMax = 0d;
            var lineResults = GetForceType(forceType);
            foreach (var lineResult in lineResults) absMax = GetAbsMax(isTensionAllowed, isCompressionAllowed, lineResult, absMax);
            return absMax;
        }

        /// <summary>
        /// Integrates the chosen component over [y1, y2] and divides by y2 - y1, giving a mean
        /// intensity. Example: a constant 4 from 0 to 2 integrates to 8 and returns 4. A zero span
        /// gives 0, with or without added forces.
        /// </summary>
        public double Resultant(ForceType forceType, double y1, double y2, double addForceLeft = 0, double addForceRight = 0)
        {
            var length = y2 - y1;
            // Spans below 0.0001 also return 0 before anything is read, and so do reversed spans
            // where y2 < y1.
            if (length < 0.0001) return 0;
            var lineResults = GetForceType(forceType);

            var resultant = 0d;
            // LineResults and the extracted values have the same length and order, so index and
            // index + 1 are the two ends of one segment. With fewer than two points the loop is
            // skipped and only the added forces remain.
            for (var index = 0; index < LineResults.Count - 1; index++)
                resultant += LineResultFunction.Resultant(LineResults[index].Placement,
                    LineResults[index + 1].Placement,
                    lineResults[index], lineResults[index + 1], y1, y2);
            resultant += addForceLeft + addForceRight;
            resultant /= length;
            return resultant;
        }

        public double ResultantMoment(ForceType forceType, double y1, double y2, double addForceRight = 0, double addMomentLeft = 0,
            double addMomentRight = 0)
        {
            var resultant = 0d;
            var length = y2 - y1;
            // Uses the same span guard as Resultant, because the LineResultFunction formulas
            // combine both results over the same window.
            if (length < 0.0001) return 0;
            var lineResults = GetForceType(forceType);
            // Sums each segment's first moment about y1. Example: a constant 4 from 0 to 2 gives 4
            // * 2 * 1 = 8, and dividing by the length gives 4.
            for (var index = 0; index < LineResults.Count - 1; index++)
                resultant += LineResultFunction.ResultantMoment(LineResults[index].Placement,
                    LineResults[index + 1].Placement,
                    lineResults[index], lineResults[index + 1], y1, y2);
            // A force at the right end acts at a lever arm of length from y1, so it is multiplied
            // by length; a force at y1 has no lever arm, and this method takes no left force.
            resultant += addForceRight * length + addMomentLeft + addMomentRight;
            resultant /= length;
            return resultant;
        }

        public double TrapezeLeft(ForceType forceType, double y1, double y2, double addForceLeft = 0, double addForceRight = 0, double addMomentLeft = 0, double addMomentRight = 0)
        {
            // Each method from here to Eccentricity computes the mean intensity and the mean first
            // moment over the same window and passes both on; addForceLeft reaches only Resultant.
            // For a constant 4 over 0 to 2, both trapeze ends come out as 4 and the eccentricity
            // as 0.
            var resultant = Resultant(forceType, y1, y2, addForceLeft, addForceRight);
            var resultantMoment = ResultantMoment(forceType, y1, y2, addForceRight, addMomentLeft, addMomentRight);
            return LineResultFunction.Trapeze1(resultant, resultantMoment, y1, y2);
        }

        public double TrapezeRight(ForceType forceType, double y1, double y2, double addForceLeft = 0, double addForceRight = 0, double addMomentLeft = 0, double addMomentRight = 0)
        {
            var resultant = Resultant(forceType, y1, y2, addForceLeft, addForceRight);
            var resultantMoment = ResultantMoment(forceType, y1, y2, addForceRight, addMomentLeft, addMomentRight);
            return LineResultFunction.Trapeze2(resultant, resultantMoment, y1, y2);
        }

        public double ElasticLeft(ForceType forceType, double y1, double y2, double addForceLeft = 0, double addForceRight = 0, double addMomentLeft = 0, double addMomentRight = 0)
        {
            var resultant = Resultant(forceType, y1, y2, addForceLeft, addForceRight);
            var resultantMoment = ResultantMoment(forceType, y1, y2, addForceRight, addMomentLeft, addMomentRight);
            // Gives positive infinity when LineResultFunction rejects the eccentricity, so callers
            // must handle an infinite result.
            return LineResultFunction.Elastic1(resultant, resultantMoment, y1, y2);
        }

        public double ElasticRight(ForceType forceType, double y1, double y2, double addForceLeft = 0, double addForceRight = 0, double addMomentLeft = 0, double addMomentRight = 0)
        {
            var resultant = Resultant(forceType, y1, y2, addForceLeft, addForceRight);
            var resultantMoment = ResultantMoment(forceType, y1, y2, addForceRight, addMomentLeft, addMomentRight);
            return LineResultFunction.Elastic2(resultant, resultantMoment, y1, y2);
        }

        public double Plastic(ForceType forceType, double y1, double y2, double addForceLeft = 0, double addForceRight = 0, double addMomentLeft = 0, double addMomentRight = 0)
        {
            var resultant = Resultant(forceType, y1, y2, addForceLeft, addForceRight);
            var resultantMoment = ResultantMoment(forceType, y1, y2, addForceRight, addMomentLeft, addMomentRight);
            return LineResultFunction.Plastic(resultant, resultantMoment, y1, y2);
        }

        public double Eccentricity(ForceType forceType, double y1, double y2, double addForceLeft = 0, double addForceRight = 0, double addMomentLeft = 0, double addMomentRight = 0)
        {
            var resultant = Resultant(forceType, y1, y2, addForceLeft, addForceRight);
            var resultantMoment = ResultantMoment(forceType, y1, y2, addForceRight, addMomentLeft, addMomentRight);
            // Returns plus or minus infinity when the mean intensity is exactly zero and the
            // moment is not.
            return LineResultFunction.Eccentricity(resultant, resultantMoment, y1, y2);
        }

        public bool PosNeg(ForceType forceType, double y1, double y2)
        {
            var lineResults = GetForceType(forceType);
            var pos = false;
            var neg = false;
            for (var index = 0; index < LineResults.Count - 1; index++)
            {
                // Only points whose position lies inside [y1, y2] are tested, and values within
                // 0.001 of zero count as neither sign.
                if (LineResults[index].Placement < y1 || LineResults[index].Placement > y2) continue;

                if (lineResults[index] > 0.001) pos = true;
                if (lineResults[index] < -0.001) neg = true;
            }
            // True only when the window holds both a value above 0.001 and one below -0.001, for
            // example 2 and -0.5, but not 2 and -0.0005.
            if (pos && neg) return true;
            return false;
        }

        public IFEMResult FEMResultToFEMResultByElement(double start, double end, bool oppositeDirection)
        {
            // The new result gets its own identifier and a length of end - start, and it keeps the
            // element, line and load combination links.
            var newFemResult = new FEMResult
            {
                Guid = System.Guid.NewGuid(),
                ElementGuid = ElementGuid,
                Length = end - start,
                LineIndex = LineIndex,
                LoadCombinationGuid = LoadCombinationGuid,
                MovingLocal = MovingLocal
            };

            if (!oppositeDirection)
            {
                // The source list is read in groups of three points. The first and third give the
                // group's start and end positions, and the middle one gives the force and moment
                // for the whole group. Integer division ignores any points after the last full
                // group.
                for (var z1 = 0; z1 < LineResults.Count / 3; z1++)
                {
                    var lower1 = LineResults[3 * z1 + 1].DeepCopy();
                    // Positions are made relative to start and clamped to [0, end - start].
                    // Example: start 2, end 6 and a group at 1, 3, 5 give a segment from 0 to 3.
                    lower1.Placement = Math.Max(0, Math.Min(end - start, LineResults[3 * z1].Placement - start));
                    var upper1 = LineResults[3 * z1 + 1].DeepCopy();
                    upper1.Placement = Math.Max(0, Math.Min(end - start, LineResults[3 * z1 + 2].Placement - start));
                    // A group outside the span clamps to one end and shrinks to 0.0001 or less, so
                    // it is dropped. Each kept group adds two points with equal values, which
                    // gives a step-shaped distribution.
                    if (upper1.Placement - lower1.Placement <= 0.0001) continue;
                    newFemResult.LineResults.Add(lower1);
                    newFemResult.LineResults.Add(upper1);
                }
            }
            else
            {
                // Walks the groups backwards and mirrors positions as end - placement, so the list
                // still runs from low to high; the values are copied unchanged. For start 2, end 6
                // and a group at 1, 3, 5, the group's end gives 1 and its start gives 5, clamped
                // to 4.
                for (var z2 = LineResults.Count / 3 - 1; z2 >= 0; z2--)
                {
                    var lower2 = LineResults[3 * z2 + 1].DeepCopy();
                    lower2.Placement = Math.Max(0, Math.Min(end - start, end - LineResults[3 * z2 + 2].Placement));
                    var upper2 = LineResults[3 * z2 + 1].DeepCopy();
                    upper2.Placement = Math.Max(0, Math.Min(end - start, end - LineResults[3 * z2].Placement));
                    if (upper2.Placement - lower2.Placement <= 0.0001) continue;
                    newFemResult.LineResults.Add(lower2);
                    newFemResult.LineResults.Add(upper2);
                }
            }

            return newFemResult;
        }

        public FEMResultDto ConvertToDto()
        {
            // Every entry must be a LineResult, since the cast throws for any other ILineResult
            // implementation.
            return new FEMResultDto
            {
                Guid = Guid,
                LoadCombinationGuid = LoadCombinationGuid,
                ElementGuid = ElementGuid,
                LineIndex = LineIndex,
                LineResults = LineResults.Select(lineDistribution => ((LineResult)lineDistribution).ConvertToDto()).ToList(),
                Length = Length,
                MovingLocal = MovingLocal
            };
        }

        private static double GetAbsMax(bool isTensionAllowed, bool isCompressionAllowed, double lineResult, double absMax)
        {
            if (lineResult > 0 & isTensionAllowed) absMax = Math.Max(absMax, Math.Abs(lineResult));
            if (lineResult < 0 & isCompressionAllowed) absMax = Math.Max(absMax, Math.Abs(lineResult));
            return absMax;
        }

        private IList<double> GetForceType(ForceType forceType)
        {
            // Throws ArgumentOutOfRangeException for any ForceType outside the six handled
            // members, so every query that calls it does too.
            switch (forceType)
            {
                case ForceType.ForceX: return LineResults.Select(x => x.Force.X).ToList();
                case ForceType.ForceY: return LineResults.Select(x => x.Force.Y).ToList();
                case ForceType.ForceZ: return LineResults.Select(x => x.Force.Z).ToList();
                case ForceType.MomentX: return LineResults.Select(x => x.Moment.X).ToList();
                case ForceType.MomentY: return LineResults.Select(x => x.Moment.Y).ToList();
                case ForceType.MomentZ: return LineResults.Select(x => x.Moment.Z).ToList();
                default: throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        public IFEMResult Rotate(Quaternion quaternion)
        {
            // Only the force and moment vectors are turned; positions along the line stay as they
            // are, and the points are changed rather than copied.
            foreach (var lineResult in LineResults)
                lineResult.Rotate(quaternion);
            return this;
        }

        public IFEMResult DeepCopy()
        {
            // Keeps the same Guid, so the copy and the original share an identifier, unlike the
            // result built by FEMResultToFEMResultByElement.
            return new FEMResult
            {
                Guid = Guid,
                LoadCombinationGuid = LoadCombinationGuid,
                ElementGuid = ElementGuid,
                LineIndex = LineIndex,
                Length = Length,
                LineResults = (LineResults).DeepCopy(),
                MovingLocal = MovingLocal
            };
        }

        public IFEMResult ShallowCopy()
        {
            // Copies the fields only, so the copy refers to the same LineResults list; adding
            // points or rotating through either object affects both.
            return (IFEMResult)MemberwiseClone();
        }
    }
}
