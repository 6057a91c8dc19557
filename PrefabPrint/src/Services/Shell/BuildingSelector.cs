/*
 * Acts as one fluent entry point for querying a building model. The selector itself serves as the
 * location and load builder. The reference, reaction, shell, bar, set-location and get-location
 * builders are created around this instance on each access. All of them therefore share the
 * injected unit of work and the four internal information objects, so data one builder writes here
 * is visible to the others. Clear resets all four objects and returns the same selector for
 * further chaining.
 */
using Common.Interfaces.Common;
using Common.InversionOfControl.FluentAPI;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.Services.Selector.Location;
using Domain.Services.Selector.Loads;
using Domain.Services.Selector.Reactions;
using Domain.Services.Selector.Reference;
using Domain.UnitOfWork;
using PrefabPrint.Converters.FEMDesignResults.FixEquilibrium;
using PrefabPrint.Services.Element.Builder;
using PrefabPrint.Services.Loads.Builder;
using PrefabPrint.Services.Location;
using PrefabPrint.Services.Reactions;
using PrefabPrint.Services.Reference;
using PrefabPrint.Services.Selector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Services.Shell
{
    public class BuildingSelector : IBuildingSelector, IDataSelector, IElementTypeBuilder, IFluentInterface,
        IClear<IBuildingSelector>, ILocationBuilder, ILoadBuilder
    {
        internal readonly IUnitOfWork UnitOfWork;
        internal readonly IElementJoinedMarkService ElementJoinedMarkService;
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
        internal IList<DimensionResult3D> EdgeResults { get; set; }
        /// <summary>
        /// The four information objects are created once per selector and kept for its life. Clear
        /// empties them in place rather than replacing them, so builders that captured this
        /// selector see the emptied state.
        /// </summary>
        internal ElementsObject ElementsObject = new ElementsObject();
        internal LocationObject LocationObject = new LocationObject();
        internal ReactionInformationObject ReactionInformationObject = new ReactionInformationObject();
        internal LoadInformationObject LoadInformationObject = new LoadInformationObject();

        [Ninject.Inject]
        public BuildingSelector(IElementJoinedMarkService elementJoinedMarkService,
            EdgeConnectionResultSelector edgeConnectionResultSelector,
            IUnitOfWork unitOfWork)
        {
            ElementJoinedMarkService = elementJoinedMarkService;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
            UnitOfWork = unitOfWork;
        }

        public ILocationBuilder Location => this;

        public ILoadBuilder Loads => this;

        /// <summary>
        /// Each access builds a new builder, so state kept inside one builder instance is not
        /// carried over to the next access; only what it writes into this selector is.
        /// </summary>
        public IGetReferenceBuilder Reference => new GetReferenceBuilder(this);

        public IGetReactionsBuilder GetReactions => new GetReactionsBuilder(this);

        public IShellSelector Shells() { return new ShellSelector(this); }

        public IBarSelector Bars() { return new BarSelector(this); }

        /// <summary>
        /// Shell FEM mark GUIDs come first and bar element GUIDs after them, with no duplicates
        /// removed; with no shells and no bars the list is empty.
        /// </summary>
        public IEnumerable<Guid> SelectAllFEMGuids()
        {
            var guids = Shells().GetFEMMarks().Select(elementDefinition => elementDefinition.Element.Guid).ToList();
            guids.AddRange(Bars().SelectAll().Select(elementDefinition => elementDefinition.Element.Guid));

            return guids;
        }

        public ISetLocationBuilder Set => new SetLocationBuilder(this);

        IGetLoadBuilder ILoadBuilder.Get => new GetLoadBuilder(this);
        ISetLoadBuilder ILoadBuilder.Set { get; set; }
        public IGetLocationBuilder Get => new GetLocationBuilder(this);

        /// <summary>
        /// Recomputes the edge results from the current FEM shell elements on every call; it
        /// neither reads nor sets EdgeResults.
        /// </summary>
        internal IList<DimensionResult3D> GetEdgeResults()
        {
            return edgeConnectionResultSelector.GetElementsLoads(ElementJoinedMarkService.GetFEMShellElements());
        }

        public IBuildingSelector Clear()
        {
            ElementsObject.Clear();
            LocationObject.Clear();
            ReactionInformationObject.Clear();
            LoadInformationObject.Clear();
            return this;
        }

        /// <summary>
        /// An explicit implementation cannot be reached by simple name, so the call inside resolves
        /// to the object GetType and returns the runtime type without recursing.
        /// </summary>
        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
