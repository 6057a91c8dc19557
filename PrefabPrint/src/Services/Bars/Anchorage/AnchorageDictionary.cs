/*
 * Indexes anchorages in two ways: by truss element GUID, and by each shell GUID that either end
 * connects to. A lookup by shells first gathers truss GUIDs and then resolves them through the
 * truss index. RemoveAnchorages rebuilds both indexes from the anchorages that remain.
 */
using System;
using System.Collections.Generic;
using Domain.Services.Bar.Anchorage;

namespace PrefabPrint.Services.Bars.Anchorage
{
    public class AnchorageDictionary
    {
        public Dictionary<Guid, IAnchorage> TrussGuids { get; private set; }

        public Dictionary<Guid, List<IAnchorage>> ConnectedToShellGuids { get; private set; }

        public AnchorageDictionary(IEnumerable<IAnchorage> anchorages)
        {
            Initialize(anchorages);
        }

        private void Initialize(IEnumerable<IAnchorage> anchorages)
        {
            TrussGuids = new Dictionary<Guid, IAnchorage>();
            ConnectedToShellGuids = new Dictionary<Guid, List<IAnchorage>>();

            foreach (var anchorage in anchorages)
            {
                // Add throws ArgumentException if two anchorages share a truss element GUID.
                TrussGuids.Add(anchorage.Truss.Element.Guid, anchorage);

                // An anchorage is listed under both its start and its end shell, so one whose ends
                // hold the same GUID appears twice in that list.
                if (ConnectedToShellGuids.ContainsKey(anchorage.StartConnectedElementGuid))
                {
                    ConnectedToShellGuids[anchorage.StartConnectedElementGuid].Add(anchorage);
                }
                else
                {
                    ConnectedToShellGuids.Add(anchorage.StartConnectedElementGuid, new List<IAnchorage>() { anchorage });
                }

                if (ConnectedToShellGuids.ContainsKey(anchorage.EndConnectedElementGuid))
                {
                    ConnectedToShellGuids[anchorage.EndConnectedElementGuid].Add(anchorage);
                }
                else
                {
                    ConnectedToShellGuids.Add(anchorage.EndConnectedElementGuid, new List<IAnchorage>() { anchorage });
                }
            }

            // Ends left at Guid.Empty all gather under one key, and removing it keeps unconnected
            // ends out of shell lookups.
            if (ConnectedToShellGuids.ContainsKey(Guid.Empty))
            {
                ConnectedToShellGuids.Remove(Guid.Empty);
            }
        }

        public IEnumerable<IAnchorage> GetConnectedToShells(IEnumerable<Guid> shellGuids)
        {
            // The set drops repeats, so an anchorage reached through several requested shells is
            // returned once. The result order does not follow the input order.
            var guids = new HashSet<Guid>();

            foreach (var shellGuid in shellGuids)
            {
                if (ConnectedToShellGuids.ContainsKey(shellGuid))
                {
                    foreach (var element in ConnectedToShellGuids[shellGuid])
                    {
                        guids.Add(element.Truss.Element.Guid);
                    }
                }
            }

            return GetAnchorages(guids);
        }

        public IAnchorage GetAnchorage(Guid anchorageGuid)
        {
            if (TrussGuids.ContainsKey(anchorageGuid))
            {
                return TrussGuids[anchorageGuid];
            }

            return null;
        }

        public IEnumerable<IAnchorage> GetAnchorages(IEnumerable<Guid> anchorageGuids)
        {
            var anchorages = new List<IAnchorage>();

            foreach (var anchorageGuid in anchorageGuids)
            {
                if (TrussGuids.ContainsKey(anchorageGuid))
                {
                    anchorages.Add(TrussGuids[anchorageGuid]);
                }
            }
            return anchorages;
        }

        /// <summary>
        /// Unknown GUIDs are ignored. The Values collection passed on still belongs to the old
        /// dictionary, so replacing TrussGuids inside Initialize does not disturb that loop.
        /// </summary>
        public void RemoveAnchorages(IEnumerable<Guid> anchorageGuids)
        {
            foreach (var anchorageGuid in anchorageGuids)
            {
                if (TrussGuids.ContainsKey(anchorageGuid))
                {
                    TrussGuids.Remove(anchorageGuid);
                }
            }

            Initialize(TrussGuids.Values);
        }
    }
}
