/*
 * Renames elements whose ElementMark values collide when compared case-insensitively. Every member
 * of a colliding group gets a suffix of .1, .2 and so on, in list order, so the marks A, a and B
 * become A.1, a.2 and B.
 */
using PribeDex.Eyeshot_src.ModelBuilderData;
using System.Collections.Generic;
using System.Linq;

namespace PribeDex.Eyeshot_src.Helpers
{
    public class ElementGeometryNameFix
    {
        public void FixNames(IEnumerable<ElementGeometry> elements)
        {
            var list = elements.ToList();
            var uniqueNames = UniqueNames(list).ToList();
            // Equal counts mean each lowercased mark occurs once, so nothing is renamed. Empty
            // input also returns here.
            if (uniqueNames.Count == list.Count)
            {
                return;
            }

            var dict = new Dictionary<string, List<ElementGeometry>>();
            foreach (var uniqueName in uniqueNames)
            {
                dict.Add(uniqueName, new List<ElementGeometry>());
            }

            foreach (var item in list)
            {
                // Keys are the lowercased marks that UniqueNames collected, so every item finds
                // its group.
                dict[item.ElementMark.ToLower()].Add(item);
            }

            foreach (var uniqueName in uniqueNames)
            {
                var itemList = dict[uniqueName];
                if (itemList.Count < 2)
                {
                    continue;
                }

                // Numbering restarts at 1 for each group. The suffix is appended to the mark's
                // original casing.
                var listCount = 1;
                foreach (var item in itemList)
                {
                    item.ElementMark = $"{item.ElementMark}.{listCount}";
                    listCount++;
                }
            }
        }

        private static IEnumerable<string> UniqueNames(IEnumerable<ElementGeometry> elements)
        {
            var hashSet = new HashSet<string>();
            foreach (var element in elements)
            {
                hashSet.Add(element.ElementMark.ToLower());
            }

            return hashSet;
        }
    }
}
