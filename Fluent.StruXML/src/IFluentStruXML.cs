/*
 * Root fluent API for building a StruXML model. NewStruXML starts a file, and each Add method
 * opens a typed chain of steps for one axis, storey, material, shell, load case, load combination,
 * load or support. The nested generic return types fix the order of calls. For example, an axis
 * needs a Guid, id, letter flag, prefix, start point and end point before IAxisBuilder is reached.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Initialize;
using Fluent.StruXML.Loads;
using Fluent.StruXML.Materials;
using Fluent.StruXML.Shells;
using Fluent.StruXML.StructureGrid.Axis;
using Fluent.StruXML.StructureGrid.Storeys;
using Fluent.StruXML.Supports;

namespace Fluent.StruXML
{
    public interface IFluentStruXML : IFluentInterface
    {
        /// <summary>
        /// Starting chain: Guid, then source software, then country, which returns to this root
        /// interface.
        /// </summary>
        IGuidBuilder<ISourceSoftWareBuilder> NewStruXML();

        IGuidBuilder<IIdBuilder<IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>>> AddAxis();

        IGuidBuilder<INameBuilder<IDimensionXBuilder<IDimensionYBuilder<IOrigoBuilder<StructureGrid.Storeys.IDirectionBuilder<IStoreyBuilder>>>>>> AddStorey();

        INameBuilder<IGuidBuilder<IMaterialBuilder>> AddMaterial();

        INameBuilder<IGuidBuilder<IShellBuilder>> AddShell();

        IGuidBuilder<INameBuilder<StruXML.Loads.LoadCase.ILoadCaseTypeBuilder>> AddLoadCase();

        IGuidBuilder<INameBuilder<StruXML.Loads.LoadCombination.ITypeBuilder<StruXML.Loads.LoadCombination.IAddLoadCaseGamma>>> AddLoadCombination();

        ILoadBuilder AddLoad();

        ISupportBuilder AddSupport();

        /// <summary>
        /// Returns this interface so further calls can follow in the same chain.
        /// </summary>
        IFluentStruXML Save(string fullPath);

        IFluentStruXML RunFileWithFEMDesign(string fullPath);
    }
}
