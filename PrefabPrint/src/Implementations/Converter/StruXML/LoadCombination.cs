/*
 * Reads the load combinations from the StruXML database in two passes that serve two different
 * services. The first pass builds one LoadCombination per record, with its type translated through
 * a switch. The second pass flattens each combination's list of load cases into separate link
 * objects that carry a coefficient. The links identify their combination by the same record guid
 * that the first pass uses, so the two outputs can be joined on it.
 */
using System;
using System.Collections.Generic;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.LoadCombination;
using Domain.File.IO;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using PribeDex.Interop.StruXml.Data;
using LoadCombinationType = DataStructureDimension.Enums.LoadCombinationType;

namespace PrefabPrint.Implementations.Converter.StruXML
{
	public class LoadCombinationConverterService : ILoadCombinationConverterService
	{
		private readonly IDatabaseStruXML databaseStruXML;

		public LoadCombinationConverterService(IDatabaseStruXML databaseStruXML)
		{
			this.databaseStruXML = databaseStruXML;
		}

		/// <summary>
		/// Builds one combination per record into a new list, so the records are read once per
		/// call.
		/// </summary>
		public IEnumerable<ILoadCombination> Convert()
		{
			List<ILoadCombination> loadCombinations = new List<ILoadCombination>();

			foreach (Load_combination_type load_combination_type in databaseStruXML.GetLoadCombinations())
			{
				loadCombinations.Add(new global::Domain.Models.Dimension.LoadCombination.LoadCombination()
				{
					Guid = new Guid(load_combination_type.Guid),
					Name = load_combination_type.Name,
					LoadCombinationType = this.GetLoadCombinationType(load_combination_type.Type)
				});
			}

			return loadCombinations;
		}

		/// <summary>
		/// Both the variant and the normal combination types, and any unknown type, map to NormLC;
		/// earthquake maps to EuroNormLC.
		/// The format's limit states map to their own types.
		/// </summary>
		private DataStructureDimension.Enums.LoadCombinationType GetLoadCombinationType(Loadcombtype loadCombinationType)
		{
			switch (loadCombinationType)
			{
				case Loadcombtype.TYPE_COMB_VARIANT: return LoadCombinationType.NormLC;
				// The three load-member kinds map one-to-one to Combination, Envelope and
				// Exclusion.
				case Loadcombtype.TYPE_LOADMENBER_ADDITION: return LoadCombinationType.Combination;
				case Loadcombtype.TYPE_LOADMENBER_ENVELOPE: return LoadCombinationType.Envelope;
				case Loadcombtype.TYPE_LOADMENBER_EXCLUSION: return LoadCombinationType.Exclusion;
				case Loadcombtype.TYPE_COMB_NORMAL: return LoadCombinationType.NormLC;
				case Loadcombtype.TYPE_COMB_GENERAL: return LoadCombinationType.GeneralLC;
				case Loadcombtype.TYPE_COMB_EARTHQUAKE: return LoadCombinationType.EuroNormLC;
				// The format's own limit states, as the export writes them.
				case Loadcombtype.Fundamental_ULS: return LoadCombinationType.Ultimate;
				case Loadcombtype.Accidental_ULS: return LoadCombinationType.Accident;
				case Loadcombtype.Earthquake_ULS: return LoadCombinationType.AccidentSeismic;
				case Loadcombtype.Characteristic_SLS: return LoadCombinationType.Characteristic;
				case Loadcombtype.Frequent_SLS: return LoadCombinationType.Frequent;
				case Loadcombtype.Quasipermanent_SLS: return LoadCombinationType.QuasiPermanent;
				default: return LoadCombinationType.NormLC;
			}
		}
	}

	/// <summary>
	/// Produces the combination-to-load-case links that ConvertStruXML converts right before the
	/// combinations themselves.
	/// </summary>
	public class LoadCombinationLoadCaseConverterService : ILoadCombinationLoadCaseConverterService
	{
		private readonly IDatabaseStruXML databaseStruXML;

		public LoadCombinationLoadCaseConverterService(IDatabaseStruXML databaseStruXML)
		{
			this.databaseStruXML = databaseStruXML;
		}

		/// <summary>
		/// A combination whose load cases all have near-zero factors produces no links at all.
		/// </summary>
		public IEnumerable<ILoadCombinationLoadCase> Convert()
		{
			List<ILoadCombinationLoadCase> loadCombinationLoadCases = new List<ILoadCombinationLoadCase>();

			foreach (var load_combination_type in this.databaseStruXML.GetLoadCombinations())
			{
				foreach (var load_case in load_combination_type.Load_case)
				{
					// Factors whose absolute value is 0.001 or less are skipped. For example, a
					// gamma of 0.0005 or -0.001 is dropped, while -1.35 is kept with its sign.
					if (0.001 < Math.Abs(load_case.Gamma))
					{
						// Each link gets a fresh random guid, so two calls give different ids for
						// the same pair. The combination guid is parsed from the same record field
						// that LoadCombinationConverterService uses.
						loadCombinationLoadCases.Add(new LoadCombinationLoadCase()
						{
							Guid = Guid.NewGuid(),
							LoadCombination = new Guid(load_combination_type.Guid),
							LoadCase = new Guid(load_case.Guid),
							Coefficient = load_case.Gamma,
						});
					}
				}
			}

			return loadCombinationLoadCases;
		}
	}
}
