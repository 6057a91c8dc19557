/*
 * Root of the tree browser data: the project name, the element types present and the storeys, both
 * lists starting empty.
 */
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;

namespace PribeDex.Eyeshot_src.TreeBrowserData
{
    public class ProjectRootData
    {
        public ProjectRootData()
        {
            ElementTypes = new List<ElementType>();
            Storeys = new List<StoreyData>();
        }

        public string Project { get; set; }
        public List<ElementType> ElementTypes { get; set; }
        public List<StoreyData> Storeys { get; set; }
    }
}
