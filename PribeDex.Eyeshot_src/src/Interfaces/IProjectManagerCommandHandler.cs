/*
 * Declares get-only access to nineteen commands, all implemented by ProjectManagerCommandHandler
 * as instances created once. Three are MultiToggleCommand and the rest are MultiCommand.
 */
using PribeDex.Eyeshot_src.ViewModels.Base;

namespace PribeDex.Eyeshot_src.Interfaces
{
    /// <summary>
    /// The project browser commands that view models add their handlers to.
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
        MultiCommand IsolatePlane { get; }
        MultiCommand SelectByElementType { get; }
        MultiCommand SelectPlane { get; }
        MultiCommand PrintPlaneSelection { get; }
        MultiCommand ToggleHidden { get; }
        /// <summary>
        /// ToggleTags, ToggleGridLines and ToggleFloors are MultiToggleCommand, while ToggleHidden
        /// is a plain MultiCommand.
        /// </summary>
        MultiToggleCommand ToggleTags { get; }
        MultiCommand Unhide { get; }
        MultiCommand UnhideAll { get; }
        MultiToggleCommand ToggleGridLines { get; }
        MultiToggleCommand ToggleFloors { get; }
    }
}
