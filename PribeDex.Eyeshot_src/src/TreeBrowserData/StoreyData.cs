/*
 * One storey in the tree browser data, named and identified by a Guid, holding its element
 * categories, initially empty.
 */
using System;
using System.Collections.Generic;

namespace PribeDex.Eyeshot_src.TreeBrowserData
{
    public class StoreyData
    {
        public StoreyData()
        {
            ElementCategories = new List<ElementCategoryData>();
        }
        public string Storey { get; set; }
        public Guid StoreyGuid { get; set; }
        public List<ElementCategoryData> ElementCategories { get; set; }
    }
}
