/*
 * Collects the shells, trusses and supports of the whole model from the injected builders and
 * packs them into one PlasticElements set for a given solver. It also builds an anchorage lookup
 * from the rebar truss elements. Shells and trusses are built first, because point supports are
 * derived from the trusses and line supports from the shells.
 */
using System.Collections.Generic;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Google.OrTools.LinearSolver;
using PrefabPrint.PlasticOptimization.Elements;
using PrefabPrint.PlasticOptimization.Services.Builder;
using PrefabPrint.PlasticOptimization.Services.Builder.Supports;
using PrefabPrint.Services.Bars.Anchorage;

namespace PrefabPrint.PlasticOptimization.OptimizationModes {
  public class FullPlasticModelElementBuilder {
    #region Private Fields

    private readonly IUnitOfWork unitOfWork;
    private readonly IElementJoinedMarkService elementJoinedMarkService;
    private readonly IPlasticElementsBuilder plasticElementsBuilder;
    private readonly PlasticSupportBuilder plasticSupportBuilder;
    private IList<PlasticShellElement> plasticShells;
    private IList<PlasticLineSupport> plasticLineSupports;
    private IList<PlasticPointSupport> plasticPointSupports;
    private IList<PlasticTruss> plasticTrusses;

    #endregion Private Fields

    #region Public Constructors

    public FullPlasticModelElementBuilder( IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService,
                                           IPlasticElementsBuilder plasticElementsBuilder, PlasticSupportBuilder plasticSupportBuilder ) {
       this.unitOfWork = unitOfWork;
       this.elementJoinedMarkService = elementJoinedMarkService;
       this.plasticElementsBuilder = plasticElementsBuilder;
       this.plasticSupportBuilder = plasticSupportBuilder;
    }

    #endregion Public Constructors

    #region Public Methods

    /// <summary>
    /// The built lists are also kept in the fields before being handed to PlasticElements, together
    /// with a new, empty list of point connections.
    /// </summary>
    public PlasticElements GetPlasticElements( Solver solver ) {
       plasticShells = plasticElementsBuilder?.GetAllShells(solver);
       plasticTrusses = plasticElementsBuilder.GetAllTrusses(solver);
       // The supports must follow the two element calls: point supports take the truss list and
       // line supports take the shell list that were just built.
       plasticPointSupports = plasticSupportBuilder.GetPointSupports(solver, plasticTrusses);
       plasticLineSupports = plasticSupportBuilder.GetLineSupports(solver, plasticShells);

       var anchorageDictionary = new AnchorageDictionary(elementJoinedMarkService.GetRebarTrussElements());

       return new PlasticElements(solver, anchorageDictionary, plasticShells, plasticTrusses, plasticLineSupports, plasticPointSupports, new List<Connections.IPlasticPointConnection>());
    }

    #endregion Public Methods
  }
}
