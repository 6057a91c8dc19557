/*
 * Loads one StruXML model into a single Database field and exposes its libraries, materials,
 * entities, sections, composites, loads and supports as lists. Initialize must succeed before the
 * getters return data; until then the list getters return empty lists. Every getter reads the same
 * field, so a later successful load replaces what all of them return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.File.IO;
using Domain.Language.DesignErrors;
using PribeDex.Interop.StruXml.Data;

namespace PrefabPrint.Implementations.Domain.File.IO.StruXML
{

    /// <summary>
    /// Wraps a loaded StruXML database and returns empty lists instead of null when the model or a
    /// section of it is absent.
    /// </summary>
    public class DatabaseStruXML : IDatabaseStruXML
    {
        /// <summary>
        /// Assigned only by a successful Database.Load, so a skipped or failed Initialize keeps
        /// whatever model was loaded before.
        /// </summary>
        private Database struXML;
        public bool Initialize(string filePath)
        {

            // Returns false without loading when the path is null, the file does not exist, or the
            // extension is not ".struxml" (compared case-insensitively).
            if (filePath != null && System.IO.File.Exists(filePath))
            {
                // For example, "Model.STRUXML" gives ".STRUXML", which lowers to ".struxml" and
                // matches, while "model.xml" falls through to return false.
                if (string.Equals(Path.GetExtension(filePath)?.ToLower(), ".struxml"))
                {
                    // A file that fails to parse is logged, shown to the user in a thread-safe
                    // message dialog, and reported as false rather than rethrown.
                    try
                    {
                        struXML = Database.Load(filePath);
                    }
                    catch (Exception e)
                    {
                        // The full exception text, including its stack trace, goes to the log
                        // before the user sees the dialog.
                        IoC.Logger.Error($"Error loading StruXML\n\r{e}");

                        // Supplies the localized dialog title used for this error.
                        DesignErrorsLanguage l = new DesignErrorsLanguage();

                        MessageLogBoxDialogViewModel messageLogBoxDialogVm = new MessageLogBoxDialogViewModel
                        {
                            Title = l.ErrorReadingStruXML,
                            Icon = global::Common.Enum.InformationTypeEnum.Error
                        };
                        // The dialog body holds the same exception text that was logged.
                        messageLogBoxDialogVm.MessageStringBuilder.Append(e);

                        IoC.UI.ShowMessageLogThreadSafe(messageLogBoxDialogVm);
                        return false;
                    }

                    // Reached only when Database.Load did not throw.
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// For example, a trimmed text whose characters at positions 11 and 12 are "21" gives 21,
        /// while a text of only 12 characters makes Substring throw.
        /// </summary>
        public int GetProjectVersion()
        {
            // Reads the version as the two characters at positions 11 and 12 of the trimmed
            // source-software text; a shorter or non-numeric text throws, and so does calling this
            // before a successful Initialize, since it has no null check unlike the other getters.
            return Convert.ToInt32(struXML.Source_software.Trim().Substring(11, 2));
        }
        public string GetProjectGuid()
        {
            // Null until a file has been loaded.
            return struXML?.Guid;
        }
        /// <summary>
        /// Connection libraries use Rigidity_datalib_type3, while the support libraries below use
        /// Rigidity_datalib_type2.
        /// </summary>
        public IEnumerable<Rigidity_datalib_type3> GetLineConnectionLibrary()
        {
            return struXML?.Line_connection_types ?? new List<Rigidity_datalib_type3>();
        }
        public IEnumerable<Rigidity_datalib_type2> GetLineSupportLibrary()
        {
            return struXML?.Line_support_group_types ?? new List<Rigidity_datalib_type2>();
        }
        public IEnumerable<Rigidity_datalib_type2> GetPointSupportLibrary()
        {
            return struXML?.Point_support_group_types ?? new List<Rigidity_datalib_type2>();
        }
        /// <summary>
        /// Both the database and its Materials section are null-checked, so a model without a
        /// Materials section gives an empty list.
        /// </summary>
        public IEnumerable<Material_type> GetMaterials()
        {
            return struXML?.Materials?.Material ?? new List<Material_type>();
        }
        public IEnumerable<Axis_type> GetAxes()
        {
            return struXML?.Entities?.Axes ?? new List<Axis_type>();
        }
        public IEnumerable<Storey_type> GetStoreys()
        {
            return struXML?.Entities?.Storeys ?? new List<Storey_type>();
        }
        public IEnumerable<Slab_type> GetSlabs()
        {
            return struXML?.Entities?.Slab ?? new List<Slab_type>();
        }
        public IEnumerable<Cover_type> GetCovers()
        {
            // Covers, fictitious shells, fictitious bars and point connections all come from the
            // Advancedfem section, so a model without it gives empty lists for all four.
            return struXML?.Entities?.Advancedfem?.Cover ?? new List<Cover_type>();
        }
        public IEnumerable<Panel_type> GetPanels()
        {
            return struXML?.Entities?.Panel ?? new List<Panel_type>();
        }
        public IEnumerable<Virtual_shell_type> GetFictitiousShells()
        {
            return struXML?.Entities?.Advancedfem?.Virtual_shell ?? new List<Virtual_shell_type>();
        }
        public IEnumerable<Section_type> GetSections()
        {
            // Plain and complex sections come from the same Sections node, so both are empty when
            // that node is missing.
            return struXML?.Sections?.Section ?? new List<Section_type>();
        }
        public IEnumerable<Complex_section_type> GetComplexSections()
        {
            return struXML?.Sections?.Complex_section ?? new List<Complex_section_type>();
        }
        public IEnumerable<Complex_composite_type> GetComplexComposites()
        {
            // Complex composites and composite sections share the Composites node, so both are
            // empty without it.
            return struXML?.Composites?.Complex_composite ?? new List<Complex_composite_type>();
        }
        public IEnumerable<Composite_data> GetCompositeSections()
        {
            return struXML?.Composites?.Composite_section ?? new List<Composite_data>();
        }
        public IEnumerable<Bar_type> GetBars()
        {
            return struXML?.Entities?.Bar ?? new List<Bar_type>();
        }
        public IEnumerable<Virtual_bar_type> GetFictitiousBars()
        {
            return struXML?.Entities?.Advancedfem?.Virtual_bar ?? new List<Virtual_bar_type>();
        }
        public IEnumerable<Load_case_type> GetLoadCases()
        {
            // Load cases, load combinations, point loads and line loads all sit under
            // Entities.Loads, so a missing Loads section empties all four.
            return struXML?.Entities?.Loads?.Load_case ?? new List<Load_case_type>();
        }
        public IEnumerable<Load_combination_type> GetLoadCombinations()
        {
            return struXML?.Entities?.Loads?.Load_combination ?? new List<Load_combination_type>();
        }
        public IEnumerable<Point_load_type> GetPointLoads()
        {
            return struXML?.Entities?.Loads?.Point_load ?? new List<Point_load_type>();
        }
        public IEnumerable<Line_load_type> GetLineLoads()
        {
            return struXML?.Entities?.Loads?.Line_load ?? new List<Line_load_type>();
        }
        public IEnumerable<Surface_support_type> GetSurfaceSupports()
        {
            // Surface, line and point supports are read from Entities.Supports, while their group
            // type libraries are read from top-level collections.
            return struXML?.Entities?.Supports?.Surface_support ?? new List<Surface_support_type>();
        }
        public IEnumerable<Line_support_type> GetLineSupports()
        {
            return struXML?.Entities?.Supports?.Line_support ?? new List<Line_support_type>();
        }
        public IEnumerable<Point_support_type> GetPointSupports()
        {
            return struXML?.Entities?.Supports?.Point_support ?? new List<Point_support_type>();
        }
        public IEnumerable<Connected_points_type> GetPointConnections()
        {
            return struXML?.Entities?.Advancedfem?.Connected_points ?? new List<Connected_points_type>();
        }
        public IEnumerable<Rigidity_datalib_type2> GetPointConnectionTypesLibrary()
        {
            // Like the other rigidity libraries, this is read from the top level of the database
            // rather than from Entities.
            return struXML?.Point_connection_types ?? new List<Rigidity_datalib_type2>();
        }

        /// <summary>
        /// Returns the raw database, which is null until Initialize succeeds.
        /// </summary>
        public Database GetDatabase()
        {
            return struXML;
        }
    }
}
