/*
 * Entry point returning the reaction and shell edge connection selectors.
 */
using Domain.Services.StruXML.Builders;

namespace Domain.Services.StruXML {
    public interface IStruXMLResultSelection {
        IStruXMLReactionConverter Reactions();
        IStruXMLShellEdgeConnectionsResult ShellsEdgeConnectionsResult();
    }
}
