/*
 * Contract for optimizing load combinations over plastic elements, fake supports and the
 * full-model element set.
 */
using PrefabPrint.PlasticOptimization.Elements;
using PrefabPrint.PlasticOptimization.Supports;

namespace PrefabPrint.PlasticOptimization
{
    public interface IOptimizationEngine
    {
        void OptimizeLoadCombinations(PlasticElements plasticElements, FakeSupportsContainer fakeSupports, PlasticElements elementsFullModelMode);
    }
}
