/*
 * Groups every point connection of trusses, point supports and shells into nodes, with one node
 * per distinct location. It then warns about trusses that end in a node holding only one
 * connection. The connections are appended to the list the caller passes in, so that list ends up
 * holding all of them as well.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageLogBox;
using Google.OrTools.LinearSolver;
using MoreLinq.Extensions;
using PrefabPrint.PlasticOptimization.Connections;
using PrefabPrint.PlasticOptimization.Elements;

namespace PrefabPrint.PlasticOptimization.Services.Builder.Nodes {
  public class PlasticNodeBuilder {
    public IList<PlasticNode> GetNodes( Solver solver, IList<PlasticTruss> plasticTrusses, IList<PlasticPointSupport> plasticPointSupports,
                                        IList<PlasticShellElement> plasticShells, List<IPlasticPointConnection> plasticPointConnections ) {
       var plasticNodes = new List<PlasticNode>();

       var loop = true;
       while(loop) {
          loop = false;
          // The node list is cleared at the start of a pass so that nodes from an earlier pass are
          // not kept.
          plasticNodes.Clear();
          // Concat point connections
          plasticPointConnections.AddRange(plasticTrusses.SelectMany(x => x.GetPlasticPointConnections()));
          plasticPointConnections.AddRange(plasticPointSupports.Select(x => x.PointConnection));
          plasticPointConnections.AddRange(plasticShells.SelectMany(x => x.GetPlasticPointConnections()));

          // Locations are de-duplicated with Point3DComparer, and each remaining location yields
          // one node holding all connections found at that location.
          var points = new HashSet<Point3D>(new Point3DComparer());
          plasticPointConnections.Select(x => x.GetLocation())
                                 .ForEach(x => points.Add(x));

          foreach(var plasticPointConnection in points) {
             var node = new PlasticNode(solver);
             node.AddPointConnections(plasticPointConnections.Where(x => x.GetLocation().Equals(plasticPointConnection)).ToList());

             plasticNodes.Add(node);
          }

          //Report trusses ending in a node that has only one connection
          List<int> indexList =
           plasticNodes.Select((plasticNode, i) => new {plasticNode, i})
                       .Where(x => x.plasticNode.PointConnections.Count == 1)
                       .Select(x => x.i)
                       .OrderByDescending(x => x)
                       .ToList();

          // A node with exactly one connection means nothing else meets at that location. For each
          // such node, the first truss with either end point there is named. A node with no
          // matching truss, such as a lone support, adds no line to the message.
          if(indexList.Any()) {
             var mlb = new MessageLogBoxDialogViewModel() {
               Icon = Common.Enum.InformationTypeEnum.Warning
             };

             mlb.MessageStringBuilder.AppendLine("The following trusses has no connection to another element in one or both ends:");

             foreach(int i in indexList) {
                var nodeLocation = plasticNodes[ i ].PointConnections.First().GetLocation();
                var truss = plasticTrusses.FirstOrDefault(x => x.Get3DLineSegment().Point1.Equals(nodeLocation) || x.Get3DLineSegment().Point2.Equals(nodeLocation));

                if(truss != null)
                   mlb.MessageStringBuilder.AppendLine(truss.GetAnchorage().Element.Name ?? "");
             }

             IoC.UI.ShowMessageLogThreadSafe(mlb);
          }
       }

       // Nodes come back in the order their locations were enumerated from the hash set.
       return plasticNodes;
    }
  }
}
