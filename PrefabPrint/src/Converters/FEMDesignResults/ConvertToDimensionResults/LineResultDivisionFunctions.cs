/*
 * Turns the sampled line results of an FEM result along an edge into lists of Pair intervals, one
 * list per force and moment component. DivideMethod works out tension and compression permissions
 * from the edge stiffnesses and calls DivideMethodByForceType for each of the six components. That
 * method classes each sample as Positive, Negative or Neutral against a tolerance of the absolute
 * maximum, gives Neutral stretches next to long exact-zero runs their raw sign back, and passes
 * the signs to Divide, which yields section boundaries and peaks. The plastic or elastic builder
 * turns these into intervals, short pairs are dropped, AddPairForces attaches loads from uncovered
 * stretches, and for ForceY the pairs are widened or split until a check passes.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.FEMResult.Functions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Converters.FEMDesignResults.ConvertToDimensionResults
{
    public class LineResultDivisionFunctions
    {
        /// <summary>
        /// Builds a division that covers the whole length with a single interval for every one of
        /// the six components, without reading any result values; for length 3 each list holds the
        /// one pair (0, 3).
        /// </summary>
        public static LineResultDivision DivideToLength(double length)
        
        {
            LineResultDivision lineResultDivision = new LineResultDivision();

            Pair pairX = new Pair(0, length);
            lineResultDivision.ForceXDivision.Add(pairX);

            Pair pairY = new Pair(0, length);
            lineResultDivision.ForceYDivision.Add(pairY);

            Pair pairZ = new Pair(0, length);
            lineResultDivision.ForceZDivision.Add(pairZ);

            Pair pairXMoment = new Pair(0, length);
            lineResultDivision.MomentXDivision.Add(pairXMoment);

            Pair pairYMoment = new Pair(0, length);
            lineResultDivision.MomentYDivision.Add(pairYMoment);

            Pair pairZMoment = new Pair(0, length);
            lineResultDivision.MomentZDivision.Add(pairZMoment);

            return lineResultDivision;
        }
        
        /// <summary>
        /// Builds the six component divisions for one FEM result on one edge. Each component's
        /// tension and compression flags are true when uplift is false. When uplift is true, a
        /// direction is allowed only if the matching Positive or Negative stiffness of the edge
        /// connection is nonzero. For example, with uplift true and MovingLocalZ.Negative equal to
        /// 0, ForceZ values at or below the negative threshold are classed Neutral instead of
        /// Negative.
        /// </summary>
        public static LineResultDivision DivideMethod(IFEMResult femResult, IEdgeConnection edgeConnection, double valueTolerance, double xTolerance, DistributionType distributionType, bool uplift)
        {
            LineResultDivision lineResultDivision = new LineResultDivision()
            {
                ForceXDivision = DivideMethodByForceType(ForceType.ForceX, femResult, valueTolerance, xTolerance, distributionType, !uplift || edgeConnection.Stiffnesses.MovingLocalX.Positive != 0, !uplift || edgeConnection.Stiffnesses.MovingLocalX.Negative != 0),
                ForceYDivision = DivideMethodByForceType(ForceType.ForceY, femResult, valueTolerance, xTolerance, distributionType, !uplift || edgeConnection.Stiffnesses.MovingLocalY.Positive != 0, !uplift || edgeConnection.Stiffnesses.MovingLocalY.Negative != 0),
                ForceZDivision = DivideMethodByForceType(ForceType.ForceZ, femResult, valueTolerance, xTolerance, distributionType, !uplift || edgeConnection.Stiffnesses.MovingLocalZ.Positive != 0, !uplift || edgeConnection.Stiffnesses.MovingLocalZ.Negative != 0),
                MomentXDivision = DivideMethodByForceType(ForceType.MomentX, femResult, valueTolerance, xTolerance, distributionType, !uplift || edgeConnection.Stiffnesses.RotationLocalX.Positive != 0, !uplift || edgeConnection.Stiffnesses.RotationLocalX.Negative != 0),
                MomentYDivision = DivideMethodByForceType(ForceType.MomentY, femResult, valueTolerance, xTolerance, distributionType, !uplift || edgeConnection.Stiffnesses.RotationLocalY.Positive != 0, !uplift || edgeConnection.Stiffnesses.RotationLocalY.Negative != 0),
                MomentZDivision = DivideMethodByForceType(ForceType.MomentZ, femResult, valueTolerance, xTolerance, distributionType, !uplift || edgeConnection.Stiffnesses.RotationLocalZ.Positive != 0, !uplift || edgeConnection.Stiffnesses.RotationLocalZ.Negative != 0)
            };
            return lineResultDivision;
        }

        /// <summary>
        /// Produces the intervals for one component. Samples are classed by sign in placement
        /// order, and Neutral stretches bordered by long exact-zero runs get their raw sign back.
        /// Divide then turns sign changes into section boundaries and peaks, and the plastic or
        /// elastic builder turns those into interval points. Pairs of 0.05 or less are dropped,
        /// side loads are attached, and for ForceY the pairs are adjusted further. The result is
        /// empty when no sample ends up signed.
        /// </summary>
        public static List<Pair> DivideMethodByForceType(ForceType forceType, IFEMResult femResult, double valueTolerance, double xTolerance, DistributionType distributionType, bool isTensionAllowed = true, bool isCompressionAllowed = true)
        {
            // The absolute maximum, computed with the same permission flags, scales valueTolerance
            // into the threshold used below. With AbsMax 200 and valueTolerance 0.05 the threshold
            // is 10, so 12 is Positive, -15 Negative and 4 Neutral. If AbsMax is 0 the threshold
            // is 0 and an exact zero meets the >= test, so it is classed Positive when tension is
            // allowed.
            double AbsMax = femResult.AbsMax(forceType, isTensionAllowed, isCompressionAllowed);
            // values, x and signs are filled in step, one entry per line result, so an index
            // refers to the same sample in all three lists; every later step relies on this.
            List<double> values = new List<double>();
            List<double> x = new List<double>();
            List<Sign> signs = new List<Sign>();
            int i = 0;
            foreach (ILineResult lineResult in femResult.LineResults)
            {
                x.Add(lineResult.Placement);
                // Only the component named by forceType is read; all six branches apply the same
                // three-way test to their value.
                switch (forceType)
                {
                    case ForceType.ForceX:
                        values.Add(lineResult.Force.X);
                        if (lineResult.Force.X >= valueTolerance * AbsMax)
                        {
                            // A value past the positive threshold in a disallowed direction is
                            // classed as no load (Neutral) rather than skipped, so the sample
                            // still keeps its place in the parallel lists.
                            if (isTensionAllowed)
                            {
                                signs.Add(Sign.Positive);
                            }
                            else
                            {
                                signs.Add(Sign.Neutral);
                            }
                        }
                        else if (lineResult.Force.X <= -valueTolerance * AbsMax)
                        {
                            if (isCompressionAllowed)
                            {
                                signs.Add(Sign.Negative);
                            }
                            else
                            {
                                signs.Add(Sign.Neutral);
                            }
                        }
                        else
                        {
                            // Values strictly between -threshold and +threshold count as no load.
                            signs.Add(Sign.Neutral);
                        }
                        break;
                    case ForceType.ForceY:
                        values.Add(lineResult.Force.Y);
                        if (lineResult.Force.Y >= valueTolerance * AbsMax)
                        {
                            if (isTensionAllowed)
                            {
                                signs.Add(Sign.Positive);
                            }
                            else
                            {
                                signs.Add(Sign.Neutral);
                            }
                        }
                        else if (lineResult.Force.Y <= -valueTolerance * AbsMax)
                        {
                            if (isCompressionAllowed)
                            {
                                signs.Add(Sign.Negative);
                            }
                            else
                            {
                                signs.Add(Sign.Neutral);
                            }
                        }
                        else
                        {
                            signs.Add(Sign.Neutral);
                        }
                        break;
                    case ForceType.ForceZ:
                        values.Add(lineResult.Force.Z);
                        if (lineResult.Force.Z >= valueTolerance * AbsMax)
                        {
                            if (isTensionAllowed)
                            {
                                signs.Add(Sign.Positive);
                            }
                            else
                            {
                                signs.Add(Sign.Neutral);
                            }
                        }
                        else if (lineResult.Force.Z <= -valueTolerance * AbsMax)
                        {
                            if (isCompressionAllowed)
                            {
                                signs.Add(Sign.Negative);
                            }
                            else
                            {
                                signs.Add(Sign.Neutral);
                            }
                        }
                        else
                        {
                            signs.Add(Sign.Neutral);
                        }
                        break;
                    case ForceType.MomentX:
                        values.Add(lineResult.Moment.X);
                        if (lineResult.Moment.X >= valueTolerance * AbsMax)
                        {
                            if (isTensionAllowed)
                            {
                                signs.Add(Sign.Positive);
                            }
                            else
                            {
                                signs.Add(Sign.Neutral);
                            }
                        }
                        else if (lineResult.Moment.X <= -valueTolerance * AbsMax)
                        {
                            if (isCompressionAllowed)
                            {
                                signs.Add(Sign.Negative);
                            }
                            else
                            {
                                signs.Add(Sign.Neutral);
                            }
                        }
                        else
                        {
                            signs.Add(Sign.Neutral);
                        }
                        break;
                    case ForceType.MomentY:
                        values.Add(lineResult.Moment.Y);
                        if (lineResult.Moment.Y >= valueTolerance * AbsMax)
                        {
                            if (isTensionAllowed)
                            {
                                signs.Add(Sign.Positive);
                            }
                            else
                            {
                                signs.Add(Sign.Neutral);
                            }
                        }
                        else if (lineResult.Moment.Y <= -valueTolerance * AbsMax)
                        {
                            if (isCompressionAllowed)
                            {
                                signs.Add(Sign.Negative);
                            }
                            else
                            {
                                signs.Add(Sign.Neutral);
                            }
                        }
                        else
                        {
                            signs.Add(Sign.Neutral);
                        }
                        break;
                    case ForceType.MomentZ:
                        values.Add(lineResult.Moment.Z);
                        if (lineResult.Moment.Z >= valueTolerance * AbsMax)
                        {
                            if (isTensionAllowed)
                            {
                                signs.Add(Sign.Positive);
                            }
                            else
                            {
                                signs.Add(Sign.Neutral);
                            }
                        }
                        else if (lineResult.Moment.Z <= -valueTolerance * AbsMax)
                        {
                            if (isCompressionAllowed)
                            {
                                signs.Add(Sign.Negative);
                            }
                            else
                            {
                                signs.Add(Sign.Neutral);
                            }
                        }
                        else
                        {
                            signs.Add(Sign.Neutral);
                        }
                        break;
                }   
            }
            // Finds runs of at least five consecutive samples whose raw value is exactly zero, as
            // index ranges with x1 the first and x2 the last index.
            List<DoubleInt> nulllist = GetNullList(signs, values);

            // i is reused as the position of dint in nulllist, so the third check below can read
            // the following run at i + 1.
            i = 0;
            foreach (DoubleInt dint in nulllist)
            {
                // For the first zero run: if nothing before it is Positive or Negative, the small
                // sub-threshold values there are given their raw sign, provided that direction is
                // allowed, so a stretch with only small loads next to a long zero run can still
                // form a section.
                if (dint == nulllist.First() && dint.x1 > 0 && NoPosNeg(signs, 0, dint.x1 - 1))
                {
                    for (int z = 0; z < dint.x1 - 1; z++)
                    {
                        if (signs[z] == Sign.Neutral)
                        {
                            // A value of exactly zero matches neither test and stays Neutral; a
                            // value in a disallowed direction also stays Neutral.
                            if (values[z] < 0 & isCompressionAllowed)
                            {
                                signs[z] = Sign.Negative;
                            }
                            if (values[z] > 0 & isTensionAllowed)
                            {
                                signs[z] = Sign.Positive;
                            }
                        }
                    }
                }

                // Same rule for the samples after the last zero run, up to the end of the list.
                if (dint == nulllist.Last() && dint.x2 < signs.Count - 1 && NoPosNeg(signs, dint.x2 + 1, signs.Count - 1))
                {
                    for (int z = dint.x2 + 1; z < signs.Count(); z++)
                    {
                        if (signs[z] == Sign.Neutral)
                        {
                            if (values[z] < 0 & isCompressionAllowed)
                            {
                                signs[z] = Sign.Negative;
                            }
                            if (values[z] > 0 & isTensionAllowed)
                            {
                                signs[z] = Sign.Positive;
                            }
                        }
                    }
                }

                // Same rule for the stretch between this zero run and the next one, used only when
                // a next run exists.
                if (nulllist.Count() > 1 && dint != nulllist.Last() && NoPosNeg(signs, dint.x2 + 1, nulllist[i + 1].x1 - 1))
                {
                    for (int z = dint.x2 + 1; z < nulllist[i + 1].x1; z++)
                    {
                        if (signs[z] == Sign.Neutral)
                        {
                            if (values[z] < 0 & isCompressionAllowed)
                            {
                                signs[z] = Sign.Negative;
                            }
                            if (values[z] > 0 & isTensionAllowed)
                            {
                                signs[z] = Sign.Positive;
                            }
                        }
                    }
                }

                i += 1;
            }

            List<double> maxXs = new List<double>();
            List<double> maxValues = new List<double>();
            
            // Divide returns boundary positions in start/end couples, one couple per section.
            // Through maxXs and maxValues it also returns each section's peak position and peak
            // value, in the same order.
            List<double> dividePoints = LineResultDivisionFunctions.Divide(x, values, signs, valueTolerance, AbsMax, femResult.Length, out maxXs, out maxValues);


            List<double> resultList;

            // Plastic keeps whole sections and merges close neighbours whose peaks share a sign.
            // Any other distribution type goes to the elastic builder, which splits sections at
            // their peaks.
            if(distributionType == DistributionType.Plastic)
            {
                resultList= LineResultDivisionFunctions.DividePlasticRemoveSmallAreaWithNoLoad(dividePoints, femResult.Length, maxValues, xTolerance);

            }
            else
            {
                resultList = LineResultDivisionFunctions.DivideElastic(dividePoints, maxXs, femResult.Length, maxValues, xTolerance);
            }

            List<Pair> resultPairs = new List<Pair>();

            // Pairs whose span is at most this absolute length are discarded; its unit is that of
            // the placements and femResult.Length.
            double smallValue = 0.05;

            i = 0;
            if (resultList.Count > 0)
            {
                // resultList is read as consecutive start/end couples, stepping two indices each
                // round.
                do
                {
                    if (resultList[i + 1] - resultList[i] > smallValue)
                    {
                        Pair pair = new Pair(resultList[i], resultList[i + 1]);
                        resultPairs.Add(pair);
                    }

                    i += 2;
                } while (i < resultList.Count);

                // If every couple was too short, one pair from the first to the last point is
                // kept, so the component still has an interval.
                if (resultPairs.Count == 0)
                {
                    Pair pair = new Pair(resultList[0], resultList[resultList.Count-1]);
                    resultPairs.Add(pair);
                }
            }

            // Both lists start from the same pairs with side loads. elasticCheckedPairs is
            // adjusted in the loops below, while pairs keeps the unadjusted layout for the
            // fallback split.
            List<Pair> elasticCheckedPairs = AddPairForces(resultPairs, femResult, forceType);
            List<Pair> pairs = AddPairForces(resultPairs, femResult, forceType);

            int z2 = 0;
            // For ForceY with plastic distribution, the pairs are widened for up to 200 rounds
            // until every pair passes the eccentricity test. Side loads are recomputed after each
            // round, because widening changes the uncovered stretches.
            if (forceType == ForceType.ForceY && distributionType == DistributionType.Plastic)
            {
                bool check = false;
                while (!check && z2 < 200)
                {
                    elasticCheckedPairs = AddPairForces(CheckedPairList(elasticCheckedPairs, femResult, forceType, out check), femResult, forceType);
                    z2++;
                }

                // If widening does not pass within 200 rounds, the widened result is dropped and
                // the unadjusted pairs are split around the failing ones instead.
                if (!check)
                {
                    elasticCheckedPairs = AddPairForces(DividePairList(pairs, femResult, forceType), femResult, forceType);
                }
            }


            // The elastic case iterates the same way but uses the load-share test of
            // CheckedElasticPairList; z2 is still 0 here because only one of the two blocks can
            // run.
            if (forceType == ForceType.ForceY && distributionType == DistributionType.Elastic)
            {
                bool check = false;
                while (!check && z2 < 200)
                {
                    elasticCheckedPairs = AddPairForces(CheckedElasticPairList(elasticCheckedPairs, femResult, forceType, out check), femResult, forceType);
                    z2++;
                }

                if (!check)
                {
                    elasticCheckedPairs = AddPairForces(DividePairList(pairs, femResult, forceType), femResult, forceType);
                }
            }

            // For components other than ForceY, the pairs with side loads are returned without
            // adjustment.
            return elasticCheckedPairs;
        }

        /// <summary>
        /// Copies the pairs and gives each copy the loads of the stretches that no pair covers:
        /// before the first pair, between neighbours and after the last. Only the copies are
        /// written to, so the Pair objects passed in keep their values.
        /// </summary>
        private static List<Pair> AddPairForces(List<Pair> pairList, IFEMResult femResult, ForceType forceType)
        {
            List<Pair> resultList = new List<Pair>();
            foreach (Pair p in pairList)
            {
                Pair sectionPair = new Pair(p.First, p.Second);
                resultList.Add(sectionPair);

            }

            if(resultList.Count() > 0)
            {
                Pair prev = resultList.First();
                foreach(Pair p in resultList)
                {
                    // The first pair takes the stretch from 0 to its start; both of its terms are
                    // multiplied by that length, so a pair starting at 0 gets no left force or
                    // moment.
                    if(p == resultList.First())
                    {
                        p.AddForceLeft = p.First * femResult.Resultant(forceType, 0, p.First);
                        p.AddMomentLeft = p.First * (femResult.ResultantMoment(forceType, 0, p.First) - p.First * femResult.Resultant(forceType, 0, p.First));
                    }
                    else
                    {
                        // A gap between two pairs is shared. The later pair's left force is
                        // ResultantMoment over the gap, and the earlier pair's right force is
                        // Resultant times the gap width minus that share, so the two sides add up
                        // to Resultant times the width. Interior sides carry no moment.
                        p.AddForceLeft = femResult.ResultantMoment(forceType, prev.Second, p.First);
                        p.AddMomentLeft = 0;
                        prev.AddForceRight = femResult.Resultant(forceType, prev.Second, p.First) * (p.First - prev.Second) - p.AddForceLeft;
                    }

                    // The last pair takes the stretch from its end to femResult.Length; with a
                    // single pair, both the first-pair and last-pair branches run on it.
                    if(p == resultList.Last())
                    {
                        p.AddForceRight = (femResult.Length - p.Second) * femResult.Resultant(forceType, p.Second, femResult.Length);
                        p.AddMomentRight = (femResult.Length - p.Second) * femResult.ResultantMoment(forceType, p.Second, femResult.Length);
                    }
                    else
                    {
                        p.AddMomentRight = 0;
                    }

                    // prev is advanced only after the branches, so the next gap's right share is
                    // written to this pair.
                    prev = p;
                }
            }

            return resultList;
        }

        /// <summary>
        /// Returns new pairs in which each pair failing the eccentricity test is widened on both
        /// sides, and sets check to false if any pair failed. Each side moves by changeMultiplier
        /// times the free distance to the neighbouring pair, or to 0 and Length at the ends.
        /// Example: pairs (2,4) and (6,8) on Length 10 with only the second failing give (2,4) and
        /// (5.8,8.2). Two neighbours that both widen each take 10% of the gap between them.
        /// </summary>
        private static List<Pair> CheckedPairList(List<Pair> pairList, IFEMResult femResult, ForceType forceType, out bool check)
        {
            List<Pair> pairList1 = new List<Pair>();
            check = true;
            double changeMultiplier = 0.1;

            for (int i = 0; i < pairList.Count(); i++)
            {
                Pair newPair = new Pair(pairList[i].First, pairList[i].Second);
                // The eccentricity is computed from the pair's span and its four side loads, and
                // judged against the span width.
                if (LineResultFunction.EccentricityNotOK(femResult.Eccentricity(forceType, pairList[i].First, pairList[i].Second, pairList[i].AddForceLeft, pairList[i].AddForceRight, pairList[i].AddMomentLeft, pairList[i].AddMomentRight), pairList[i].Second-pairList[i].First))
                {
                    check = false;

                    if (i == 0)
                    {
                        newPair.First = pairList[i].First - changeMultiplier*(pairList[i].First - 0);
                    }
                    else
                    {
                        newPair.First = pairList[i].First - changeMultiplier * (pairList[i].First - pairList[i-1].Second);
                    }

                    if (i == pairList.Count() - 1)
                    {
                        newPair.Second = pairList[i].Second + changeMultiplier * (femResult.Length - pairList[i].Second);
                    }
                    else
                    {
                        newPair.Second = pairList[i].Second + changeMultiplier * (pairList[i+1].First - pairList[i].Second);
                    }
                }
                pairList1.Add(newPair);

            }
            return pairList1;
        }

        /// <summary>
        /// Uses the same widening as CheckedPairList, but a pair fails when its own load, the
        /// absolute value of Resultant times its width, is less than twice the absolute sum of its
        /// left and right side forces. Example: Resultant 5 over width 2 gives 10, and side forces
        /// 3 and 4 give 14, so the pair is widened.
        /// </summary>
        private static List<Pair> CheckedElasticPairList(List<Pair> pairList, IFEMResult femResult, ForceType forceType, out bool check)
        {
            List<Pair> pairList1 = new List<Pair>();
            check = true;
            double changeMultiplier = 0.1;

            for (int i = 0; i < pairList.Count(); i++)
            {
                Pair newPair = new Pair(pairList[i].First, pairList[i].Second);
   
                if (Math.Abs(femResult.Resultant(forceType, pairList[i].First, pairList[i].Second) * (pairList[i].Second - pairList[i].First)) < 2 * Math.Abs(pairList[i].AddForceRight + pairList[i].AddForceLeft))
                {
                    check = false;

                    if (i == 0)
                    {
                        newPair.First = pairList[i].First - changeMultiplier * (pairList[i].First - 0);
                    }
                    else
                    {
                        newPair.First = pairList[i].First - changeMultiplier * (pairList[i].First - pairList[i - 1].Second);
                    }

                    if (i == pairList.Count() - 1)
                    {
                        newPair.Second = pairList[i].Second + changeMultiplier * (femResult.Length - pairList[i].Second);
                    }
                    else
                    {
                        newPair.Second = pairList[i].Second + changeMultiplier * (pairList[i + 1].First - pairList[i].Second);
                    }
                }
                pairList1.Add(newPair);

            }
            return pairList1;
        }

        /// <summary>
        /// Keeps passing pairs as they are. For each failing pair it also emits the gap before it
        /// and the gap after it as pairs of their own, so a following AddPairForces treats these
        /// stretches as covered instead of as side loads. End gaps are measured to 0 and Length and
        /// are skipped when shorter than 0.0001. Example: (2,4) and (6,8) on Length 10 with (6,8)
        /// failing give (2,4), (4,6), (6,8), (8,10).
        /// </summary>
        private static List<Pair> DividePairList(List<Pair> pairList, IFEMResult femResult, ForceType forceType)
        {
            List<Pair> pairList1 = new List<Pair>();

            for (int i = 0; i < pairList.Count(); i++)
            {
                if (LineResultFunction.EccentricityNotOK(femResult.Eccentricity(forceType, pairList[i].First, pairList[i].Second, pairList[i].AddForceLeft, pairList[i].AddForceRight, pairList[i].AddMomentLeft, pairList[i].AddMomentRight), pairList[i].Second - pairList[i].First))
                {  
                 
                    if (i != 0)
                    {
                        Pair pair1 = new Pair(pairList[i-1].Second, pairList[i].First);
                        pairList1.Add(pair1);
                    }
                    else
                    {
                        if(pairList[i].First > 0.0001)
                        {
                            Pair pair = new Pair(0, pairList[i].First);
                            pairList1.Add(pair);
                        }
                    }
                    
                    Pair pair2 = new Pair(pairList[i].First, pairList[i].Second);
                    pairList1.Add(pair2);


                    if (i != pairList.Count() - 1)
                    {
                        Pair pair3 = new Pair(pairList[i].Second, pairList[i + 1].First);
                        pairList1.Add(pair3);
                    }
                    else
                    {
                        if(pairList[i].Second < femResult.Length - 0.0001)
                        {
                            Pair pair = new Pair(pairList[i].Second, femResult.Length);
                            pairList1.Add(pair);
                        }
                    }
                    
                }
                else
                {
                    Pair pair = new Pair(pairList[i].First, pairList[i].Second);
                    pairList1.Add(pair);
                }

            }

            return pairList1;
        }

        /// <summary>
        /// Variant of Divide that emits boundary points at sign changes but tracks no section
        /// peaks. signs must not be empty, because Enumerable.First and Last throw on an empty
        /// sequence.
        /// </summary>
        public static List<double> DividePlasticOld(List<double> x, List<double> values, List<Sign> signs, double tolerance, double absMax, double length, DistributionType distributionType)

        {
            List<double> devidePointList = new List<double>();

            if (signs.First() != Sign.Neutral)
            {
                devidePointList.Add(0);
            }

            for (int i = 1; i < signs.Count; i++)
            {
                Sign prevSign = signs[i - 1];
                if (signs[i] != prevSign)
                {
                    switch (prevSign)
                    {
                        case Sign.Positive:
                            switch (signs[i])
                            {
                                case Sign.Negative:
                                    // For Plastic only, the zero crossing is added twice, closing
                                    // one section and opening the next. For any other distribution
                                    // type, a direct Positive/Negative change adds no point here.
                                    if(distributionType == DistributionType.Plastic)
                                    {
                                        double valuesZeroCross = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], 0);
                                        devidePointList.Add(valuesZeroCross);
                                        double valuesZeroCross1 = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], 0);
                                        devidePointList.Add(valuesZeroCross1);
                                    } 
                                    break;
                                case Sign.Neutral:
                                    // Leaving a positive section, the boundary is the position
                                    // InterpolationX returns between the two samples for the level
                                    // +tolerance·absMax.
                                    double valuesNullPositive1 = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], tolerance*absMax);
                                    devidePointList.Add(valuesNullPositive1);
                                    break;
                            }
                            break;
                        case Sign.Negative:
                            switch (signs[i])
                            {
                                case Sign.Neutral:
                                    double valuesNullNegative1 = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], -tolerance * absMax);
                                    devidePointList.Add(valuesNullNegative1);
                                    break;
                                case Sign.Positive:
                                    if (distributionType == DistributionType.Plastic)
                                    {
                                        double valuesZeroCross = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], 0);
                                        devidePointList.Add(valuesZeroCross);
                                        double valuesZeroCross1 = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], 0);
                                        devidePointList.Add(valuesZeroCross1);
                                    }
                                    break;
                            }
                            break;
                        case Sign.Neutral:
                            switch (signs[i])
                            {
                                case Sign.Negative:
                                    double valuesNullNegative2 = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], -tolerance * absMax);
                                    devidePointList.Add(valuesNullNegative2);
                                    break;
                                case Sign.Positive:
                                    double valuesNullPositive2 = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], tolerance * absMax);
                                    devidePointList.Add(valuesNullPositive2);
                                    break;
                            }
                            break;
                    }
                }
            }

            // A section still open at the last sample ends at length.
            if (signs.Last() != Sign.Neutral)
            {
                devidePointList.Add(length);
            }

            return devidePointList;
        }

        /// <summary>
        /// Walks the signs once and emits a start and an end position for each section of
        /// consecutive same-sign samples. When a section closes, it records the section's peak
        /// value and position. dividePoints[2k] and dividePoints[2k+1] bound section k, and
        /// maxValues[k] and maxXs[k] describe its peak; DivideElastic and the plastic builder index
        /// them this way. Boundaries next to Neutral samples lie at the ±tolerance·absMax level,
        /// while a direct Positive/Negative change lies at the zero level.
        /// </summary>
        public static List<double> Divide(List<double> x,
            List<double> values,
            List<Sign> signs,
            double tolerance,
            double absMax,
            double length,
            out List<double> maxXs,
            out List<double> maxValues)
        {
            List<double> devidePointList = new List<double>();
            maxXs = new List<double>();
            maxValues=  new List<double>();
            double maxValue = 0;
            double sectionMaxX = 0;

            // A signed first sample opens a section at 0, with that sample as the current peak.
            if (signs.Count() > 0 && signs.First() != Sign.Neutral)
            {
                devidePointList.Add(0);
                maxValue = values[0];
                sectionMaxX = 0;
            }

            for (int i = 1; i < signs.Count; i++)
            {
                Sign prevSign = signs[i - 1];
                switch (prevSign)
                {
                    case Sign.Positive:
                        switch (signs[i])
                        {
                            case Sign.Negative:
                                // The crossing is added twice, once as the end of the closing
                                // section and once as the start of the opposite one, which keeps
                                // the points in start/end couples.
                                double valuesZeroCross = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], 0);
                                devidePointList.Add(valuesZeroCross);
                                double valuesZeroCross1 = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], 0);
                                devidePointList.Add(valuesZeroCross1);
                                // When the last sample of the closing section equals the peak, the
                                // peak position moves to that sample; maxValue is then cleared for
                                // the next section. Example: values 0, 10, 20, 10, 0 at x 0 to 4
                                // with threshold 1 give one section whose peak is 20 at x 2.
                                if(values[i-1] == maxValue)
                                {
                                    sectionMaxX = x[i - 1];
                                }
                                maxValues.Add(maxValue);
                                maxXs.Add( sectionMaxX);
                                maxValue = 0;
                                break;
                            case Sign.Neutral:
                                double valuesNullPositive1 = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], tolerance * absMax);
                                devidePointList.Add(valuesNullPositive1);
                                if (values[i - 1] == maxValue)
                                {
                                    sectionMaxX = x[i - 1];
                                }
                                maxValues.Add(maxValue);
                                maxXs.Add(sectionMaxX);
                                maxValue = 0;
                                break;
                            // Inside a positive section the peak is the largest value; the first
                            // strictly larger sample sets it, and later equal samples do not move
                            // it.
                            case Sign.Positive:
                                if (values[i] > maxValue)
                                {
                                    sectionMaxX = x[i];
                                    maxValue = values[i];
                                }

                                // On a flat top, where this sample equals both the peak and the
                                // previous sample, the peak position is placed midway between the
                                // last two equal samples; each further equal sample shifts it
                                // along.
                                if(values[i] ==maxValue && i > 1 && signs[i-2] == Sign.Positive && values[i] == values[i-1])
                                {
                                    sectionMaxX = (x[i-1] +x[i]) / 2;
                                }
                                break;
                        }
                        break;
                    case Sign.Negative:
                        switch (signs[i])
                        {
                            case Sign.Neutral:
                                double valuesNullNegative1 = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], -tolerance * absMax);
                                devidePointList.Add(valuesNullNegative1);
                                if (values[i - 1] == maxValue)
                                {
                                    sectionMaxX = x[i - 1];
                                }
                                maxValues.Add(maxValue);
                                maxXs.Add(sectionMaxX);
                                maxValue = 0;
                                break;
                            case Sign.Positive:
                                double valuesZeroCross = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], 0);
                                devidePointList.Add(valuesZeroCross);
                                double valuesZeroCross1 = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], 0);
                                devidePointList.Add(valuesZeroCross1);
                                if (values[i - 1] == maxValue)
                                {
                                    sectionMaxX = x[i - 1];
                                }
                                maxValues.Add(maxValue);
                                maxXs.Add(sectionMaxX);
                                maxValue = 0;
                                break;
                            case Sign.Negative:
                                // Inside a negative section the peak is the most negative value,
                                // with the same flat-top rule.
                                if (values[i] < maxValue)
                                {
                                    sectionMaxX = x[i];
                                    maxValue = values[i];
                                }

                                if (values[i] == maxValue && i > 1 && signs[i - 2] == Sign.Negative && values[i] == values[i - 1])
                                {
                                    sectionMaxX = (x[i - 1] + x[i]) / 2;
                                }
                                break;
                        }
                        break;
                    case Sign.Neutral:
                        switch (signs[i])
                        {
                            // Entering a section from Neutral resets the peak to the first signed
                            // sample.
                            case Sign.Negative:
                                double valuesNullNegative2 = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], -tolerance * absMax);
                                devidePointList.Add(valuesNullNegative2);
                                sectionMaxX = x[i];
                                maxValue = values[i];
                                break;
                            case Sign.Positive:
                                double valuesNullPositive2 = LineResultFunction.InterpolationX(x[i - 1], x[i], values[i - 1], values[i], tolerance * absMax);
                                devidePointList.Add(valuesNullPositive2);
                                sectionMaxX = x[i];
                                maxValue = values[i];
                                break;
                        }
                        break;
                }
            }


            // A section still open at the end closes at length; if the last two samples both equal
            // the peak, the peak position is the last sample.
            if (signs.Count() > 0 && signs.Last() != Sign.Neutral)
            {
                devidePointList.Add(length);
                if (maxValue == values[values.Count - 2] && maxValue == values.Last())
                {
                    sectionMaxX = x.Last();
                }
                maxValues.Add(maxValue);
                maxXs.Add(sectionMaxX);
            }

            return devidePointList;
        }

        /// <summary>
        /// Turns the sections from Divide into intervals split at each section's peak: each section
        /// gives a rising part ending at its peak and a falling part starting there. The falling
        /// part of one section and the rising part of the next join into one peak-to-peak interval
        /// when the gap between them is below xTolerance·length and their peaks are not of the same
        /// sign. Parts with zero or negative width are left out.
        /// </summary>
        public static List<double> DivideElastic(List<double> dividePoints, List<double> maxXs, double length, List<double> maxValues, double xTolerance)
        {
            double lastPoint = 0;

            List<double> elasticIntervalsPoints = new List<double>();

            int i = 0;
            
            if(dividePoints.Count > 0)
            {
                do
                {
                    // i steps through section starts, so i / 2 is the section index into maxXs and
                    // maxValues.
                    double maxX = maxXs[i / 2];

                    if (i == 0)
                    {
                        // The first start snaps to 0 when it lies within xTolerance·length of it.
                        // Example: length 10, xTolerance 0.05 (limit 0.5), points 0.2, 4, 4, 9.8
                        // and peaks 20 at 2 and -15 at 7 give (0,2), then (2,7) across the zero
                        // gap, then (7,10).
                        if (dividePoints[i] - lastPoint < xTolerance * length)
                        {
                            if (maxX - lastPoint > 0)
                            {
                                elasticIntervalsPoints.Add(lastPoint);
                                elasticIntervalsPoints.Add(maxX);
                            }
                        }
                        else
                        {
                            if (maxX - dividePoints[i] > 0)
                            {
                                elasticIntervalsPoints.Add(dividePoints[i]);
                                elasticIntervalsPoints.Add(maxX);
                            }
                        }
                    }

                    if (i > 0)
                    {
                        if (dividePoints[i] - dividePoints[i - 1] < xTolerance * length
                            && !(maxValues[i / 2 - 1] > 0 && maxValues[i / 2] > 0)
                            && !(maxValues[i / 2 - 1] < 0 && maxValues[i / 2] < 0))
                        {
                            if(maxX - lastPoint > 0)
                            {
                                elasticIntervalsPoints.Add(lastPoint);
                                elasticIntervalsPoints.Add(maxX);
                            }  
                        }
                        else
                        {
                            // Otherwise the previous section's falling part stops at its own end
                            // and this section's rising part begins at its own start, leaving the
                            // gap between them uncovered.
                            if (dividePoints[i - 1] - lastPoint > 0)
                            {
                                elasticIntervalsPoints.Add(lastPoint);
                                elasticIntervalsPoints.Add(dividePoints[i - 1]);
                            }

                            if (maxX - dividePoints[i] > 0)
                            {
                                elasticIntervalsPoints.Add(dividePoints[i]);
                                elasticIntervalsPoints.Add(maxX);
                            }    
                        }
                    }

                    // After the last section its falling part runs to its end, snapped to length
                    // when within the tolerance.
                    if (i == dividePoints.Count - 2)
                    {

                        if (length - dividePoints[i + 1] < xTolerance * length)
                        {
                            if(length - maxX > 0)
                            {
                                elasticIntervalsPoints.Add(maxX);
                                elasticIntervalsPoints.Add(length);
                            }
                        }
                        else
                        {
                            if(dividePoints[i + 1] - maxX > 0)
                            {
                                elasticIntervalsPoints.Add(maxX);
                                elasticIntervalsPoints.Add(dividePoints[i + 1]);
                            }
                        }

                    }

                    i += 2;
                    // lastPoint carries this section's peak into the next round as the start of
                    // its falling part.
                    lastPoint = maxX;

                } while (i < dividePoints.Count);
            }

            return elasticIntervalsPoints;
        }

        /// <summary>
        /// Turns the sections from Divide into whole-section intervals without splitting at peaks.
        /// The output reads as start/end couples: the first start, then for each later section the
        /// previous end and this start, then the last end. Leaving out a middle couple merges two
        /// sections into one interval. Example: length 10, xTolerance 0.05, points 0.2, 3, 3.3, 8
        /// with peaks 10 and 12 give 0, 8, because the start snaps to 0 and the 0.3 gap between two
        /// positive sections is closed.
        /// </summary>
        public static List<double> DividePlasticRemoveSmallAreaWithNoLoad(List<double> dividePoints, double length, List<double> maxValues, double xTolerance)
        {
            List<double> plasticIntervalsPoints = new List<double>();

            int i = 0;
            
            if(dividePoints.Count > 0) 
            {
                do
                {
                    if (i == 0)
                    {
                        if (dividePoints[i] < xTolerance * length)
                        {
                            plasticIntervalsPoints.Add(0);
                        }
                        else
                        {
                            plasticIntervalsPoints.Add(dividePoints[i]);
                        }
                    }

                    if (i > 0)
                    {
                        // A merge needs both a gap below xTolerance·length and peaks of the same
                        // sign. A direct Positive/Negative change leaves a zero-width gap but
                        // opposite peaks, so those neighbours stay apart.
                        if (dividePoints[i] - dividePoints[i - 1] < xTolerance * length && (maxValues[ i / 2 - 1] > 0 && maxValues[i / 2] > 0 || maxValues[i / 2 - 1] < 0 && maxValues[i / 2] < 0))
                        {

                        }
                        else
                        {
                            plasticIntervalsPoints.Add(dividePoints[i - 1]);
                            plasticIntervalsPoints.Add(dividePoints[i]);
                        }
                    }

                    // After the last section its end is added, snapped to length when within the
                    // tolerance.
                    if (i == dividePoints.Count - 2)
                    {

                        if (length - dividePoints[i + 1] < xTolerance * length)
                        {
                            plasticIntervalsPoints.Add(length);
                        }
                        else
                        {
                            plasticIntervalsPoints.Add(dividePoints[i + 1]);
                        }

                    }

                    i += 2;
                } while (i < dividePoints.Count);
            }

            return plasticIntervalsPoints;
        }

        /// <summary>
        /// Scans the raw values for runs of exact zeros and keeps those spanning at least five
        /// indices (end - start &gt;= 4). A run opens at a zero while none is open and closes at
        /// the index before the next nonzero value; at the final index an open run closes there.
        /// Example: 1, 0, 0, 0, 0, 0, 2 gives the run (1,5), while 1, 0, 0, 0, 2 gives none.
        /// signlist only drives the loop count, so both lists must have the same length.
        /// </summary>
        private static List<DoubleInt> GetNullList(List<Sign> signlist, List<double> forcelist)
        {
            List<DoubleInt> nulllist = new List<DoubleInt>();
            int start = -1;
            int end = -1;

            int i = 0;
            foreach (Sign sign in signlist)
            {
                if (start != -1)
                {
                    if (forcelist[i] != 0)
                    {
                        end = i - 1;
                    }

                    if (i == forcelist.Count() - 1)
                    {
                        end = i;
                    }
                }
                else if (forcelist[i] == 0)
                {
                    start = i;
                }

                if (start != -1 && end != -1)
                {
                    if (end - start >= 4)
                    {
                        DoubleInt x = new DoubleInt()
                        {
                            x1 = start,
                            x2 = end,
                        };
                        nulllist.Add(x);
                    }
                    start = -1;
                    end = -1;
                }
                i += 1;
            }

            return nulllist;
        }

        /// <summary>
        /// Returns true when no entry from start to end inclusive is Positive or Negative; an empty
        /// range (start &gt; end) also gives true. A non-empty range must lie inside the list.
        /// </summary>
        private static bool NoPosNeg(List<Sign> signList, int start, int end)
        {
            for (int i = start; i <= end; i++)
            {
                if (signList[i] == Sign.Positive)
                {
                    return false;
                }
                if (signList[i] == Sign.Negative)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
