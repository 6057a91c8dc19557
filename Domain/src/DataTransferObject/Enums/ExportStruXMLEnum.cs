/*
 * Two StruXML export choices numbered from 1, so 0 names no choice.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum ExportStruXMLEnum
    {
        Reactions = 1,
        ShellsEdgeConnectionsResult = 2
    }
}
