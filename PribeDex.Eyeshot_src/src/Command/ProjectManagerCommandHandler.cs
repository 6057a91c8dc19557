/*
 * Holds one shared set of project-browser commands that view models attach their handlers to. The
 * constructor creates every command exactly once. All properties are get-only, so the instances
 * are never replaced, and every consumer that reads a property gets the same object. The type
 * matches IProjectManagerCommandHandler one for one, with nineteen commands of which three are
 * MultiToggleCommand.
 */
using PribeDex.Eyeshot_src.Interfaces;
using PribeDex.Eyeshot_src.ViewModels.Base;

namespace PribeDex.Eyeshot_src.Command
{
    public class ProjectManagerCommandHandler : IProjectManagerCommandHandler
    {
        /// <summary>
        /// Every command must be created here, since the get-only properties cannot be assigned
        /// anywhere else; an omitted line would leave that property null for all consumers.
        /// </summary>
        public ProjectManagerCommandHandler()
        {
            // The boolean argument is true only for Isolate, IsolateAxis,
            // SelectStabilizingElements, IsolatePlane and ToggleGridLines; what it controls is
            // decided inside MultiCommand and MultiToggleCommand.
            ToggleTags = new MultiToggleCommand(false);
            Hide = new MultiCommand(false);
            Unhide = new MultiCommand(false);
            UnhideAll = new MultiCommand(false);
            Isolate = new MultiCommand(true);
            IsolateAxis = new MultiCommand(true);
            SelectStabilizingElements = new MultiCommand(true);
            IsolatePlane = new MultiCommand(true);
            SelectByElementType = new MultiCommand(false);
            SelectPlane = new MultiCommand(false);
            ToggleHidden = new MultiCommand(false);
            ToggleGridLines = new MultiToggleCommand(true);
            ToggleFloors = new MultiToggleCommand(false);

            // All export and print commands are constructed with false.
            ExportGeometryToExcel = new MultiCommand(false);
            ExportResultsToExcel = new MultiCommand(false);
            ExportShellLineEdges = new MultiCommand(false);
            ExportToStruXML = new MultiCommand(false);
            PrintShellDesignReport = new MultiCommand(false);
            PrintPlaneSelection = new MultiCommand(false);
        }

        public MultiCommand ExportGeometryToExcel { get; }
        public MultiCommand ExportResultsToExcel { get; }
        public MultiCommand ExportShellLineEdges { get; }
        public MultiCommand ExportToStruXML { get; }
        public MultiCommand PrintShellDesignReport { get; }
        public MultiCommand Hide { get; }
        public MultiCommand Isolate { get; }
        public MultiCommand IsolateAxis { get; }
        public MultiCommand IsolatePlane { get; }
        public MultiCommand SelectByElementType { get; }
        public MultiCommand SelectPlane { get; }
        public MultiCommand PrintPlaneSelection { get; }
        public MultiCommand ToggleHidden { get; }
        public MultiToggleCommand ToggleTags { get; }
        public MultiCommand Unhide { get; }
        public MultiCommand UnhideAll { get; }
        public MultiToggleCommand ToggleGridLines { get; }
        public MultiToggleCommand ToggleFloors { get; }
        public MultiCommand SelectStabilizingElements { get; }
    }
}
