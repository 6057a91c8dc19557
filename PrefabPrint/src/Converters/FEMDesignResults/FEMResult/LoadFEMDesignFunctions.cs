/*
 * Puts load combinations in order and spreads flat lists of analysis results (bar shear forces,
 * displacements and shell internal forces) onto the per-element result lists of a ResultAnalysis.
 * The three Add methods share one layout. The flat list is grouped by load combination, then by
 * each element of the requested type in the order data.Elements holds them, then by the
 * per-element result count from ElementResult.NumberOfResult. They only append, so each should run
 * once per analysis and result kind. They need data.LoadCombinations and their ElementResults
 * already built, with ElementResults lined up with data.Elements.
 */
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.LoadCombination;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Definition;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Enums;
using System.Collections.Generic;
using ElementType = PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Enums.ElementType;

namespace PrefabPrint.Converters.FEMDesignResults.FEMResult
{
    /// <summary>
    /// Static helpers only; the class keeps no state of its own.
    /// </summary>
    class LoadFEMDesignFunctions
    {
        /// <summary>
        /// Returns a new list with two groups. Extreme SLS combinations (detailed or simplified)
        /// and Unknown ones come first, then simple SLS and resonant SLS ones. Any other type is
        /// left out. Each group keeps the input order, and duplicates stay. A null input gives an
        /// empty list. The input is enumerated twice, so it must yield the same items both times.
        /// </summary>
        public static List<ILoadCombination> ArrangeLoadCombinations(
            IEnumerable<ILoadCombination> loadCombinations)
        {
            var result = new List<ILoadCombination>();
            if (loadCombinations == null)
            {
                return result;
            }

            foreach (var t in loadCombinations)
            {
                switch (t.LoadCombinationType)
                {
                    case LoadCombinationType.ExtremeSLSDetailed:
                    case LoadCombinationType.ExtremeSLSSimplified:
                    case LoadCombinationType.Unknown:
                        result.Add(t);
                        break;

                }
            }
            foreach (var t in loadCombinations)
            {
                switch (t.LoadCombinationType)
                {
                    case LoadCombinationType.SimpleSLSDetailed:
                    case LoadCombinationType.SimpleSLSSimplified:
                    case LoadCombinationType.ResonantSLS:
                        result.Add(t);
                        break;
                }
            }

            return result;
        }
        public static void AddShearForce(ResultAnalysis data, List<InternalForceBar> shearForces,
            ElementType elementType)
        {
            // numberOfElements counts the elements of this type and sets the size of one load
            // combination block; numberOfShear is the number of results per element.
            var numberOfElements = data.NumberOfElements(elementType);
            var numberOfShear = ElementResult.NumberOfResult(elementType);
       
            // The flat index is numberOfElements * numberOfShear * i + numberElements *
            // numberOfShear + k. For example, take 3 elements of the type with 2 results each,
            // combination i = 1, the third matching element (numberElements = 2) and k = 1: 6 + 4
            // + 1 = 11. The list must hold at least LoadCombinations.Count * numberOfElements *
            // numberOfShear items, or the indexer throws.
            for (var i = 0; i < data.LoadCombinations.Count; i++)
            {
                // numberElements counts only matching elements while j runs over all elements, so
                // ElementResults[j] must line up with Elements[j].
                var numberElements = 0;
                for (var j = 0; j < data.Elements.Count; j++)
                {
                    if (data.Elements[j].IsElementOfType(elementType))
                    {
                        for (var k = 0; k < numberOfShear; k++)
                        {
                            data.LoadCombinations[i].ElementResults[j].ShearForces
                                .Add(shearForces[numberOfElements * numberOfShear * i +
                                                 numberElements * numberOfShear + k]);
                        }

                        numberElements++;
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same layout and indexing as AddShearForce, appending into Displacement instead.
        /// </summary>
        public static void AddDisplacement(ResultAnalysis data,
            List<Displacement> displacementBars,
            ElementType elementType)
        {
            var numberOfElements = data.NumberOfElements(elementType);
            var numberOfShear = ElementResult.NumberOfResult(elementType);

            for (var i = 0; i < data.LoadCombinations.Count; i++)
            {
                var numberElements = 0;
                for (var j = 0; j < data.Elements.Count; j++)
                {
                    if (data.Elements[j].IsElementOfType(elementType))
                    {
                        for (var k = 0; k < numberOfShear; k++)
                        {
                            data.LoadCombinations[i].ElementResults[j].Displacement
                                .Add(displacementBars[numberOfElements * numberOfShear * i +
                                                      numberElements * numberOfShear + k]);
                        }

                        numberElements++;
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same layout and indexing as AddShearForce, appending shell internal forces into
        /// ShearForcesShell.
        /// </summary>
        public static void AddShearForceShell(ResultAnalysis data, List<InternalForceShell> shearForcesShell,
            ElementType elementType)
        {
            var numberOfShear = ElementResult.NumberOfResult(elementType);
            var numberOfElements = data.NumberOfElements(elementType);

            for (var i = 0; i < data.LoadCombinations.Count; i++)
            {
                var numberElements = 0;
                for (var j = 0; j < data.Elements.Count; j++)
                {
                    if (data.Elements[j].IsElementOfType(elementType))
                    {
                        for (var k = 0; k < numberOfShear; k++)
                        {
                            data.LoadCombinations[i].ElementResults[j].ShearForcesShell
                                .Add(shearForcesShell[numberOfElements * numberOfShear * i +
                                                      numberElements * numberOfShear + k]);
                        }

                        numberElements++;
                    }
                }
            }
        }
    }
}
