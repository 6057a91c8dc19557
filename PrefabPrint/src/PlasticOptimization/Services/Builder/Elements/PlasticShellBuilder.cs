/*
 * Turns slab and fictitious shell element definitions into PlasticShellElement objects tied to the
 * solver. Each one gets its load forces by element Guid, a material limit and plastic edges along
 * its connected contour edges. Slabs take the limit from their mark, while fictitious shells get
 * an unlimited material. When an existing model is passed, the fake edges of the matching shell
 * are copied onto each new shell. After building, any shell load cases with loads out of the plane
 * are logged and shown to the user as a warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.Enum;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Math;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.Language.PlasticOptimization;
using Domain.Models.Dimension.GeometryParts;
using Domain.Services.Element;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.UnitOfWork;
using Google.OrTools.LinearSolver;
using MoreLinq;
using PrefabPrint.PlasticOptimization.Elements;
using PrefabPrint.PlasticOptimization.Services.Loads;
using PrefabPrint.PlasticOptimization.Utilization.Forces;
using PrefabPrint.PlasticOptimization.Utilization.MaterialLimit;
using PrefabPrint.Services.Loads.LoadCombination.Plane;

namespace PrefabPrint.PlasticOptimization.Services.Builder.Elements {

  public class PlasticShellBuilder {

    #region Private Fields

    private readonly Domain.Language.PlasticOptimization.PlasticOptimizationLanguage
      language = new PlasticOptimizationLanguage();

    private readonly IUnitOfWork unitOfWork;
    private readonly IElementJoinedMarkService elementJoinedMarkService;
    private readonly ForceOnElementBuilder forceOnElementBuilder;
    private readonly MaterialLimitBuilder materialLimitBuilder;
    private readonly LoadsOutOfPlane loadsOutOfPlane;

    #endregion Private Fields

    #region Public Constructors

    public PlasticShellBuilder( IUnitOfWork unitOfWork, ForceOnElementBuilder forceOnElementBuilder,
                                IElementJoinedMarkService elementJoinedMarkService, MaterialLimitBuilder materialLimitBuilder,
                                LoadsOutOfPlane loadsOutOfPlane ) {
       this.unitOfWork = unitOfWork;
       this.forceOnElementBuilder = forceOnElementBuilder;
       this.elementJoinedMarkService = elementJoinedMarkService;
       this.materialLimitBuilder = materialLimitBuilder;
       this.loadsOutOfPlane = loadsOutOfPlane;
    }

    #endregion Public Constructors

    #region Public Methods

    /// <summary>
    /// Reads every slab and fictitious shell element from the element service and passes null as
    /// the existing model, so no fake edges are copied on this path.
    /// </summary>
    public List<PlasticShellElement> GetShells( Solver solver ) {
       return GetShells(solver, elementJoinedMarkService.GetSlabElements(),
        elementJoinedMarkService.GetFictitiousShellElements(), null);
    }

    public List<PlasticShellElement> GetShells( Solver solver, IEnumerable<IElementDefinition<ISlabMark>> shells,
                                                IEnumerable<IElementDefinition<IFictitiousShellMark>> fictitiousShells,
                                                PlasticElements allPlasticElements, int elementId = 1 ) {
       var plasticShells = new List<PlasticShellElement>();
       // Forces are looked up with the dictionary indexer, so a shell whose element Guid has no
       // entry throws KeyNotFoundException.
       Dictionary<Guid, LoadCombinationForce3D> loadCaseForces = forceOnElementBuilder.GetLoadCaseForces();
       foreach(var slabMark in shells) {
          PlasticMaterial2D plasticMaterial2D = materialLimitBuilder.GetShellPlasticLimit(slabMark.Mark);

          var plasticElement = new PlasticShellElement(
           solver: solver,
           shell: slabMark,
           elementId: elementId,
           forces: loadCaseForces[ slabMark.Element.Guid ],
           plasticMaterial2D: plasticMaterial2D );
          // Ids run on across both loops. With the default start of 1 and three slabs, the slabs
          // get 1, 2 and 3 and the first fictitious shell gets 4.
          elementId++;

          AddElementPlasticEdges(plasticElement);

          // First throws if the existing model has no shell with the same element Guid. Each
          // copied fake edge keeps its old segment, connection and matrix, but its edge force
          // ratio is set to 0.
          if(allPlasticElements != null) {
             //In case of retrieving a model with cuttings, it is necessary to add fake edges for cuttings
             allPlasticElements.GetShellElements().First(x => x.GetShell().Element.Guid == slabMark.Element.Guid)
                               .GetEdges().Where(x => x.IsFakeEdge)
                               .ForEach(x => plasticElement.AddEdge(0, x.Get3DLineSegment(), x.EdgeConnection, x.GetMatrix3X3(), edgeForceRatio: 0, isFakeEdge: true));
          }

          plasticShells.Add(plasticElement);
       }

       foreach(var fictitiousShellElement in fictitiousShells) {

          // Fictitious shells take no limit from their mark, so their material does not bound the
          // solution.
          PlasticMaterial2D plasticMaterial2D = materialLimitBuilder.GetUnlimited();

          var plasticElement = new PlasticShellElement(
           solver: solver,
           shell: fictitiousShellElement,
           elementId: elementId,
           forces: loadCaseForces[ fictitiousShellElement.Element.Guid ],
           plasticMaterial2D: plasticMaterial2D );
          elementId++;

          AddElementPlasticEdges(plasticElement);

          if(allPlasticElements != null) {
             //In case of retrieving a model with cuttings, it is necessary to add fake edges for cuttings
             allPlasticElements.GetShellElements().First(x => x.GetShell().Element.Guid == fictitiousShellElement.Element.Guid)
                               .GetEdges().Where(x => x.IsFakeEdge)
                               .ForEach(x => plasticElement.AddEdge(0, x.Get3DLineSegment(), x.EdgeConnection, x.GetMatrix3X3(), edgeForceRatio: 0, isFakeEdge: true));
          }

          plasticShells.Add(plasticElement);
       }

       // This block only reports and does not change the returned shells. The dialog lists each
       // affected element name once, de-duplicated by Guid, while the log receives the full table
       // from loadsOutOfPlane.
       var loadCases75percent = loadsOutOfPlane.GetShellLoadCasesOutOfPlane();
       if(loadCases75percent.Any()) {
          var text = new StringBuilder();
          text.AppendLine(language.LoadOutOfPlane);

          foreach(var element in loadCases75percent.Select(x => x.Element).DistinctBy(x => x.Guid)) {
             text.AppendLine(element.Name);
          }

          IoC.Logger.Info("The following shell elements has load cases with loads out of the plane:\r\n"
                          + loadsOutOfPlane.GetStringTable());

          var mlb = new MessageLogBoxDialogViewModel() {
            Icon = InformationTypeEnum.Warning,
            Title = language.LoadOutOfPlaneTitle
          };

          mlb.MessageStringBuilder.Append(text.ToString());
          IoC.UI.ShowMessageLogThreadSafe(mlb);
       }

       return plasticShells;
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// The hole contours reuse the winding of the outer contour. Because of this, the perpendicular
    /// chosen in GetEdgeGlobalRotationMatrix3X3 follows one rule for every edge of the shell.
    /// </summary>
    private void AddElementPlasticEdges( PlasticShellElement plasticShellElement ) {
       IElementDefinition<ICoverMark> cover = plasticShellElement.GetShell();

       var clockwise = cover.Mark.Geometry.OuterGeometry.Clockwise();

       //Outer geometry
       CreateContourEdges(cover, plasticShellElement, cover.Mark.Geometry.OuterGeometry.Edges, clockwise);

       //Holes
       foreach(var contour in cover.Mark.Geometry.Holes) {
          CreateContourEdges(cover, plasticShellElement, contour.Edges, clockwise);
       }
    }

    private void CreateContourEdges( IElementDefinition<ICoverMark> elementDefinition, PlasticShellElement plasticShellElement, IEnumerable<IEdge> edges, bool isClockwise ) {
       // Only edges flagged as edge connections become plastic edges, and other contour edges are
       // skipped. The 2D end points are mapped to 3D through the element, and the connection type
       // is loaded from the repository.
       foreach(var edge in edges.Where(x => x.IsEdgeConnection())) {
          Point3D startPoint = elementDefinition.Element.Get3DLocation(edge.GetStartPoint2D());
          Point3D endPoint = elementDefinition.Element.Get3DLocation(edge.GetEndPoint2D());

          var lineSegment = LineSegment3D.NewLineSegment().Point1(startPoint).Point2(endPoint);

          var edgeConnectionType = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);

          Matrix3X3 rotationMatrix = GetEdgeGlobalRotationMatrix3X3(isClockwise, edge, lineSegment, elementDefinition);

          plasticShellElement.AddEdge(0, lineSegment, edgeConnectionType, rotationMatrix);
       }
    }

    /// <summary>
    /// Builds the local frame of an edge. The x axis is the 3D direction of the segment. The y axis
    /// is a perpendicular of the 2D edge direction, taken counterclockwise for a clockwise outline
    /// and clockwise otherwise, then turned into global space with the element quaternion. For an
    /// edge from (0,0) to (2,0), the 2D direction is (1,0) and the y axis is a perpendicular of it.
    /// </summary>
    private static Matrix3X3 GetEdgeGlobalRotationMatrix3X3( bool isClockwise, IEdge edge, IDirection3D lineSegment, IElementDefinition<ICoverMark> mark ) {
       Point2D pointUnitVector = new Point2D(edge.GetStartPoint2D(), edge.GetEndPoint2D()).ConvertToUnitVector();

       Point2D localYAxis = isClockwise ? pointUnitVector.GetPerpendicularCounterClockwise() : pointUnitVector.GetPerpendicularClockwise();
       Point3D localXAxis = lineSegment.Get3DDirection();

       // get Y Axis from pointUnitVector of edge => Clockwise / CounterClockwise
       Point3D rotatedYAxis = localYAxis.Rotate(mark.Element.Quaternion);

       return new Matrix3X3(localXAxis, rotatedYAxis);
    }

    #endregion Private Methods
  }
}
