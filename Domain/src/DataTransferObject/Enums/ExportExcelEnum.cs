/*
 * Two Excel export choices numbered from 1, so 0 names no choice.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum ExportExcelEnum
    {
        ShellGeometry =1,
        ShellsEdgeConnectionsResult = 2
    }
}
