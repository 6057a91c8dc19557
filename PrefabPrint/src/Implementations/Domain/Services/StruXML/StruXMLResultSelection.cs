/*
 * Groups the two result producers behind one entry point. Each accessor returns the instance
 * injected in the constructor, so repeated calls share the same object and any selection state it
 * holds.
 */
using Domain.Services.StruXML;
using Domain.Services.StruXML.Builders;

namespace PrefabPrint.Implementations.Domain.Services.StruXML
{
   public class StruXMLResultSelection : IStruXMLResultSelection
   {
      private readonly IStruXMLShellEdgeConnectionsResult struXMLShellEdgeConnectionsResult;
      private readonly IStruXMLReactionConverter struXMLReactionConverter;

      public StruXMLResultSelection(IStruXMLShellEdgeConnectionsResult struXMLShellEdgeConnectionsResult,
         IStruXMLReactionConverter struXMLReactionConverter)
      {
         this.struXMLShellEdgeConnectionsResult = struXMLShellEdgeConnectionsResult;
         this.struXMLReactionConverter = struXMLReactionConverter;
      }

      /// <summary>
      /// Add calls chained on the returned converter change the state that later Reactions callers
      /// see.
      /// </summary>
      public IStruXMLReactionConverter Reactions()
      {
         return struXMLReactionConverter;
      }

      public IStruXMLShellEdgeConnectionsResult ShellsEdgeConnectionsResult()
      {
         return struXMLShellEdgeConnectionsResult;
      }
   }
}
