/*
 * Keeps the selection state of model elements by id and reports changes through
 * ElementSelectionChangedEvent. SetElementDictionary loads the known ids, their view models and
 * starting flags; until it is called every request works on empty data. Every select and deselect
 * method funnels into ChangeSelection, which updates the per-id flag in allElements and the
 * ordered selectionOrder together, then raises the event with the ids left after dropping those
 * whose state would not change. GetAllChildren walks tree browser nodes to collect element ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PribeDex.Eyeshot_src.Element;
using PribeDex.Eyeshot_src.Interfaces;
using PribeDex.Eyeshot_src.ViewModels.TreeBrowser;

namespace PribeDex.Eyeshot_src.Selection
{
    public class ElementHandler : IElementHandler
    {
        public event ElementSelectionChangedEventHandler ElementSelectionChangedEvent;

        /// <summary>
        /// Selected ids in the order they were selected; GetSelection returns this list object
        /// itself, so callers see later changes.
        /// </summary>
        private readonly List<int> selectionOrder = new();
        /// <summary>
        /// Id to selected flag; ChangeSelection only changes the state of ids present here.
        /// </summary>
        private Dictionary<int, bool> allElements = new();
        private Dictionary<int, ElementDataVM> allElementsData = new();


        /// <summary>
        /// A null dictionary is treated as empty. Selection flags are copied from IsSelected at
        /// this moment; later, each change of an IsSelected (a choice in the tree's list) selects
        /// the elements whose IsSelected is set.
        /// </summary>
        public void SetElementDictionary(Dictionary<int, ElementDataVM> dic)
        {
            var localElement = dic ?? new Dictionary<int, ElementDataVM>();
            allElements = localElement.ToDictionary(x => x.Key, x => x.Value.IsSelected);
            allElementsData = localElement;
            selectionOrder.Clear();
            selectionOrder.AddRange(allElements.Where(x => x.Value).Select(x => x.Key));
            foreach (var element in localElement.Values)
            {
                // The handler runs on every PropertyChanged of the element, whichever property
                // changed, and replaces the selection with all ids whose IsSelected is true in the
                // dictionary passed here.
                element.PropertyChanged += (sender, e) => Select(localElement.Where(x => x.Value.IsSelected).Select(x => x.Key).ToList());
            }
        }

        /// <summary>
        /// Returns all elements ids
        /// </summary>
        /// <param name="node"></param>
        /// <returns>List with ids</returns>
        public List<int> GetAllChildren(BaseDataVM node)
        {
            // Collects ids of ElementDataVM nodes at any depth below node; node itself is not
            // checked and duplicates are kept.
            var children = new List<int>();
            AddChildrenToList(node, ref children);

            return children;
        }

        /// <summary>
        /// Only the flag dictionary loses these ids, so ChangeSelection stops acting on them, but
        /// they stay in selectionOrder and allElementsData and no event is raised.
        /// </summary>
        public void ClearIds(List<int> elementIds)
        {
            foreach (var id in elementIds)
            {
                if (allElements.ContainsKey(id))
                {
                    allElements.Remove(id);
                }
            }
        }

        public void AddToSelection(IEnumerable<int> idList) => ChangeSelection(idList, null);

        public void AddToSelection(int id) => ChangeSelection(new[] { id }, null);

        public void RemoveFromSelection(IEnumerable<int> idList) => ChangeSelection(null, idList);

        public void RemoveFromSelection(int id) => ChangeSelection(null, new[] { id });

        /// <summary>
        /// Add wins over remove for the same id. Example: known ids 1, 2, 3 with only 1 selected,
        /// added [2], removed [1, 2, 3]: 2 leaves removed because it is also added, 3 leaves
        /// because it is not selected, 1 is cleared and dropped from selectionOrder; then 2 is
        /// flagged and appended, and the event carries added [2], removed [1]. Ids not in
        /// allElements stay in both lists untouched.
        /// </summary>
        public void ChangeSelection(IEnumerable<int> added, IEnumerable<int> removed)
        {
            var addedList = added == null ? new List<int>(0) : added.Distinct().ToList();

            var removedList = removed == null ? new List<int>(0) : removed.Distinct().ToList();

            if (addedList.Count == 0 && removedList.Count == 0)
            {
                return;
            }

            // Loops over a copy because removedList shrinks inside the loop; the same holds for
            // addedList below.
            foreach (var id in removedList.ToList())
            {
                if (allElements.ContainsKey(id))
                {
                    if (addedList.Contains(id))
                    {
                        removedList.Remove(id);
                    }
                    else
                    {
                        if (!allElements[id])
                        {
                            removedList.Remove(id);
                            // The id is not selected, so it is also taken out of selectionOrder to
                            // keep the order in step with the flags.
                            if (selectionOrder.Contains(id))
                            {
                                selectionOrder.Remove(id);
                            }
                        }

                        else
                        {
                            selectionOrder.Remove(id);
                            allElements[id] = false;
                        }
                    }
                }
            }

            foreach (var id in addedList.ToList())
            {
                if (allElements.ContainsKey(id))
                {
                    if (allElements[id])
                    {
                        addedList.Remove(id);
                    }
                    else
                    {
                        allElements[id] = true;
                        selectionOrder.Add(id);
                    }
                }
            }

            if (addedList.Count > 0 || removedList.Count > 0)
            {
                OnElementSelectionChanged(addedList, removedList);
            }
        }

        /// <summary>
        /// Clearing the order first means that afterwards selectionOrder lists the already selected
        /// ids and then the rest, each in dictionary order, not the earlier click order.
        /// </summary>
        public void SelectAll()
        {
            selectionOrder.Clear();
            selectionOrder.AddRange(allElements.Where(x => x.Value).Select(x => x.Key));

            var list = allElements.Select(element => element.Key);

            // Ids already selected are dropped from the added list, so the event reports only the
            // newly selected ones.
            ChangeSelection(list, null);
        }

        public void DeselectAll()
        {
            selectionOrder.Clear();

            var list = allElements.Select(element => element.Key);

            ChangeSelection(null, list);
        }

        /// <summary>
        /// Replaces the whole selection with id: every other selected id is removed, and id
        /// survives the removal pass because added wins.
        /// </summary>
        public void Select(int id)
        {
            var list = allElements.Select(element => element.Key);

            ChangeSelection(new List<int> { id }, list);
        }

        public void Select(IEnumerable<int> idList)
        {
            var list = allElements.Select(element => element.Key);

            // A null list therefore deselects everything.
            idList ??= new List<int>(0);

            ChangeSelection(idList, list);
        }

        public void Select(IEnumerable<Guid> guidList)
        {
            // Deferred query, evaluated inside ChangeSelection; guids that match no element are
            // ignored, so an unmatched list deselects all.
            var idList = allElementsData
                .Where(x => guidList.Contains(x.Value.ElementGuid))
                .Select(valuePair => valuePair.Key);
            Select(idList);
        }

        public List<int> GetSelection() => selectionOrder;

        /// <summary>
        /// Results come in allElementsData order, not selection order.
        /// </summary>
        public List<ElementDataVM> GetSelectionData() => allElementsData
            .Where(x => GetSelection().Contains(x.Key))
            .Select(x => x.Value)
            .ToList();

        private static void AddChildrenToList(BaseDataVM node, ref List<int> children)
        {
            foreach (var child in node.Children)
            {
                // Exact type match: a subclass of ElementDataVM is descended into as a container
                // instead of being counted.
                if (child.GetType() == typeof(ElementDataVM))
                {
                    var element = (ElementDataVM)child;
                    children.Add(element.Id);
                }
                else
                {
                    AddChildrenToList(child, ref children);
                }
            }
        }

        private void OnElementSelectionChanged(IEnumerable<int> added, IEnumerable<int> removed)
        {
            // ChangeSelection always passes non-null lists; note the event is raised with a null
            // sender.
            if (added == null || removed == null)
            {
                return;
            }

            var addedList = added.ToList();
            var removedList = removed.ToList();

            if (addedList.Count == 0 && removedList.Count == 0)
            {
                return;
            }

            ElementSelectionChangedEvent?.Invoke(null, new ElementSelectionChangedEventArgs(addedList, removedList));
        }
    }
}
