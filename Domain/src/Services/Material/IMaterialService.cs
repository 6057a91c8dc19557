/*
 * Material lookups: a bar mark's materials, typed concrete, steel or timber views, and density,
 * each reachable by material property Guid or by IMaterial.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;

namespace Domain.Services.Material
{
	public interface IMaterialService
	{
		/// <summary>
		/// Returns a sequence, so one bar mark can map to several materials.
		/// </summary>
		IEnumerable<IMaterial> GetMaterials(IBarMark bar);

		IConcrete GetConcrete(Guid materialPropertyGuid);

		IConcrete GetConcrete(IMaterial material);

		ISteel GetSteel(Guid materialPropertyGuid);

		ISteel GetSteel(IMaterial material);

		ITimber GetTimber(Guid materialPropertyGuid);

		ITimber GetTimber(IMaterial material);

		double GetDensity(Guid materialPropertyGuid);
		double GetDensity(IMaterial material);
	}
}
