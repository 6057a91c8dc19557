/*
 * Repository of storeys that maps elevations to storeys, counts elements per storey, and answers
 * height-based queries; the elevation lookups walk the storeys in the order GetAll returns them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Storey;
using Domain.UnitOfWork.Repository;
using MoreLinq;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    public class StoreyRepository : Repository<IStorey>, IStoreyRepository
    {
        public StoreyRepository(IEnumerable<IStorey> context) : base(context)
        {
        }

        public Guid FindStoreyFromElevationHeight(double elevationHeight)
        {
            // TakeUntil yields storeys up to and including the first with Height >= elevation, and
            // LastOrDefault picks that one, or the last storey if none qualifies; an empty
            // repository gives Guid.Empty. With heights 0, 3, 6: elevation 4 gives the 6 storey,
            // 10 also gives 6, and -1 gives 0.
            return GetAll().TakeUntil(storey => storey.Height >= elevationHeight).LastOrDefault()?.Guid ?? Guid.Empty;
        }

        public Guid FindStoreyFromElevationHeight(double elevationHeight, int decimalNumbers)
        {
            return GetAll()
                .TakeUntil(storey => storey.Height >= elevationHeight.Round(decimalNumbers)).LastOrDefault()?.Guid ??
                   Guid.Empty;
        }

        public List<int> GetNumberOfElementsAtStoreys(IEnumerable<double> elevationHeights)
        {
            if (!elevationHeights.Any())
            {
                return new List<int>();
            }

            // Each height becomes a storey Guid and the Guids are grouped; the counts come out in
            // order of each storey's first appearance and carry no Guid. With storeys 0, 3, 6,
            // heights 1, 1, 4 give [2, 1].
            return elevationHeights.Select(x => FindStoreyFromElevationHeight(x)).GroupBy(x => x)
                .Select(x => x.Count()).ToList();
        }

        public List<int> GetNumberOfElementsAtStoreys(IEnumerable<double> elevationHeights, int decimalNumbers)
        {
            if (!elevationHeights.Any())
            {
                return new List<int>();
            }

            return elevationHeights.Select(x => FindStoreyFromElevationHeight(x, decimalNumbers)).GroupBy(x => x)
                .Select(x => x.Count()).ToList();
        }

        public IEnumerable<IStorey> SelectStoreysOrderedByHeight(IEnumerable<Guid> storeyGuids)
        {
            if (storeyGuids == null)
            {
                return new List<IStorey>();
            }

            return storeyGuids.Select(Get).OrderBy(x => x.Height).ToList();
        }

        public IEnumerable<IStorey> GetStoreysBelow(Guid storeyGuid)
        {
            var storeys = new List<IStorey>();

            var storey = Get(storeyGuid);

            if (storey == null)
            {
                return storeys;
            }

            // Strictly lower heights only, so the storey itself and any storey at the same height
            // are excluded.
            storeys.AddRange(GetAll().Where(value => value.Height < storey.Height));

            return storeys;
        }

        public string GetNameFromGuid(Guid guid)
        {
            return GetAll().FirstOrDefault(x => x.Guid == guid)?.Name;
        }

        public void CreateDefaultIfNoneExist()
        {
            if (!GetAll().Any())
            {
                Add(new Storey {Name = "Level 0"});
            }
        }
    }
}
