/*
 * One category node of the tree browser: an element type and the elements listed under it,
 * starting with an empty list.
 */
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using PribeDex.Eyeshot_src.Element;

namespace PribeDex.Eyeshot_src.TreeBrowserData
{
    public class ElementCategoryData
    {
        public ElementCategoryData()
        {
            Elements = new List<ElementData>();
        }

        public List<ElementData> Elements { get; set; }

        public ElementType ElementType { get; set; }
    }
}
