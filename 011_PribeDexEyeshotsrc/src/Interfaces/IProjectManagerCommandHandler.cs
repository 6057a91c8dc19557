using PribeDex.Eyeshot_src.ViewModels.Base;

namespace PribeDex.Eyeshot_src.Interfaces
{
    /// <summary>
    /// Exposes a subset of the handler's commands, which means consumers of this interface cannot
    /// reach IsolatePlane.
    /// </summary>
    public interface IProjectManagerCommandHandler
    {
        MultiCommand ExportGeometryToExcel { get; }
        MultiCommand ExportResultsToExcel { get; }
        MultiCommand ExportShellLineEdges { get; }
        MultiCommand ExportToStruXML { get; }
        MultiCommand PrintShellDesignReport { get; }
        MultiCommand Hide { get; }
        MultiCommand Isolate { get; }
        MultiCommand SelectStabilizingElements { get; }
        MultiCommand IsolateAxis { get; }
        MultiCommand SelectByElementType { get; }
        MultiCommand SelectPlane { get; }
        MultiCommand PrintPlaneSelection { get; }
        MultiCommand ToggleHidden { get; }
        /// <summary>
        /// ToggleTags, ToggleGridLines and ToggleFloors are toggle commands, while all the other
        /// members are plain MultiCommand.
        /// </summary>
        MultiToggleCommand ToggleTags { get; }
        MultiCommand Unhide { get; }
        MultiCommand UnhideAll { get; }
        MultiToggleCommand ToggleGridLines { get; }
        MultiToggleCommand ToggleFloors { get; }
    }
}
