/*
 * Pairs section geometries with materials by list position and maps a flat edge index, counted
 * across all geometries in order, back to its geometry and material.
 */
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Material;
using System.Collections.Generic;
using System.Linq;

namespace PrefabPrint.Services.Section;

public class GeometryMaterial
{
    private readonly List<IGeometry> sections;
    private readonly List<IMaterial> materials;

    public GeometryMaterial(IEnumerable<IGeometry> sections, IEnumerable<IMaterial> materials)
    {
        this.sections = sections.ToList();
        this.materials = materials.ToList();
    }

    public IList<IEdge> GetAllEdges()
    {
        var result = new List<IEdge>();
        foreach (var geometry in sections)
        {
            result.AddRange(geometry.GetAllEdges());
        }

        return result;
    }

    public IEdge GetEdgeIndex(int index) => GetAllEdges()[index];

    /// <summary>
    /// Counts edges in the same order as GetAllEdges; with edge counts 3 and 2, index 4 returns
    /// geometry 1, and a negative or too large index returns -1.
    /// </summary>
    public int GetGeometryWithEdgeIndex(int edgeIndex)
    {
        var currentEdgeIndex = 0;
        var result = -1;
        foreach (var geometry in sections)
        {
            result++;
            foreach (var _ in geometry.GetAllEdges())
            {
                if (currentEdgeIndex == edgeIndex)
                {
                    return result;
                }

                currentEdgeIndex++;
            }
        }

        return -1;
    }

    /// <summary>
    /// Assumes materials[i] belongs to sections[i]; a -1 from the lookup makes the list indexer
    /// throw.
    /// </summary>
    public IMaterial GetMaterialWithEdgeIndex(int edgeIndex) => materials[GetGeometryWithEdgeIndex(edgeIndex)];
}
