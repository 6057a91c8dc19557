/*
 * Reads a StruXml model and exposes its parts as the raw interop data types, with no conversion to
 * domain models. Initialize takes the path and reports its outcome as a bool. The getters take no
 * arguments and so read state set up by the implementation. GetDatabase exposes the whole root
 * object for anything the specific getters do not cover.
 */
using PribeDex.Interop.StruXml.Data;
using System.Collections.Generic;

namespace Domain.File.IO;

public interface IDatabaseStruXML
{
    /// <summary>
    /// Unlike IDatabaseDimension.Initialize, this returns a bool, so callers can test the result
    /// before calling the getters.
    /// </summary>
    bool Initialize(string filePath);
    int GetProjectVersion();
    string GetProjectGuid();
    /// <summary>
    /// Line connections use Rigidity_datalib_type3, while the support and point connection
    /// libraries use type2.
    /// </summary>
    IEnumerable<Rigidity_datalib_type3> GetLineConnectionLibrary();
    IEnumerable<Rigidity_datalib_type2> GetLineSupportLibrary();
    IEnumerable<Rigidity_datalib_type2> GetPointSupportLibrary();
    IEnumerable<Material_type> GetMaterials();
    IEnumerable<Axis_type> GetAxes();
    IEnumerable<Storey_type> GetStoreys();
    IEnumerable<Slab_type> GetSlabs();
    IEnumerable<Cover_type> GetCovers();
    IEnumerable<Panel_type> GetPanels();
    IEnumerable<Virtual_shell_type> GetFictitiousShells();
    IEnumerable<Section_type> GetSections();
    IEnumerable<Complex_section_type> GetComplexSections();
    IEnumerable<Complex_composite_type> GetComplexComposites(); 
    IEnumerable<Composite_data> GetCompositeSections();
    IEnumerable<Bar_type> GetBars();
    IEnumerable<Virtual_bar_type> GetFictitiousBars();
    IEnumerable<Load_case_type> GetLoadCases();
    IEnumerable<Load_combination_type> GetLoadCombinations();
    IEnumerable<Point_load_type> GetPointLoads();
    IEnumerable<Line_load_type> GetLineLoads();
    IEnumerable<Surface_support_type> GetSurfaceSupports();
    IEnumerable<Line_support_type> GetLineSupports();
    IEnumerable<Point_support_type> GetPointSupports();
    IEnumerable<Connected_points_type> GetPointConnections();
    /// <summary>
    /// Returns the same element type as the line and point support libraries, so only the method
    /// called distinguishes the three sets.
    /// </summary>
    IEnumerable<Rigidity_datalib_type2> GetPointConnectionTypesLibrary();
    Database GetDatabase();
}
