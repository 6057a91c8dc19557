/*
 * Selects the rebar truss anchorages, supplied by the element joined mark service, whose start or
 * end connects to any of the given shell elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;

namespace PrefabPrint.Services.Bars.Anchorage
{
    public class SelectAnchorages
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public SelectAnchorages(IElementJoinedMarkService elementJoinedMarkService)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public IEnumerable<IAnchorage> GetTrussesInsideShells(IList<Guid> shellElementGuids)
        {
            var anchorages = new List<IAnchorage>();

            // A null or empty list gives an empty result without querying the service.
            if (shellElementGuids == null || !shellElementGuids.Any())
            {
                return anchorages;
            }

            foreach (var truss in elementJoinedMarkService.GetRebarTrussElements())
            {
                // A truss is added once per matching shell, so it appears more than once when its
                // ends join two listed shells or when a shell GUID is listed twice.
                foreach (var shell in shellElementGuids)
                {
                    if (truss.IsConnectedToShell(shell))
                    {
                        anchorages.Add(truss);
                    }
                }
            }

            return anchorages;
        }
    }
}
