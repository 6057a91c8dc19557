/*
 * Maps each load case record in the StruXML database to a LoadCase. The record's type is read
 * twice: once to choose the domain load case type and once to set the self-weight flag. The
 * record's duration class is translated through a switch. Both the format's own enum names and the
 * TYPE_CASE_ and paired duration names are accepted, and anything unlisted falls back to a
 * default.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.LoadCase;
using Domain.File.IO;
using Domain.Models.Dimension.LoadCase;
using PribeDex.Interop.StruXml.Data;

namespace PrefabPrint.Implementations.Converter.StruXML
{
	public class LoadCaseConverterService : ILoadCaseConverterService
	{
		private readonly IDatabaseStruXML databaseStruXML;

		public LoadCaseConverterService(IDatabaseStruXML databaseStruXML)
		{
			this.databaseStruXML = databaseStruXML;
		}

		public IEnumerable<ILoadCase> Convert()
		{
			// The result is a list, so the records are read and converted only once per call.
			return this.databaseStruXML.GetLoadCases().Select(loadCaseType => new LoadCase()
			{
				Guid = new System.Guid(loadCaseType.Guid),
				Name = loadCaseType.Name,
				DurationClass = this.GetDurationClass(loadCaseType.Duration_class),
				SelfWeight = this.ConvertLoadCaseType(loadCaseType.Type),
				LoadCaseType = this.GetLoadCaseType(loadCaseType.Type),
			}).Cast<ILoadCase>().ToList();
		}

		/// <summary>
		/// Any type not listed here, including the format's other variable types, becomes
		/// Permanent.
		/// </summary>
		private LoadCaseType GetLoadCaseType(Loadcasetype_type type)
		{
			switch (type)
			{
				// The format's own types, as the export writes them, share these cases.
				case Loadcasetype_type.Dead_load:
				case Loadcasetype_type.TYPE_CASE_DEAD: return LoadCaseType.Permanent;
				case Loadcasetype_type.Prestressing:
				case Loadcasetype_type.TYPE_CASE_PRETENSING: return LoadCaseType.PrestressingLoad;
				case Loadcasetype_type.Static: return LoadCaseType.Static;
				// For example, TYPE_CASE_STANDARD gives InitialDistortion here, while
				// ConvertLoadCaseType gives false for it.
				case Loadcasetype_type.TYPE_CASE_STANDARD: return LoadCaseType.InitialDistortion;
				default: return LoadCaseType.Permanent;
			}
		}

		/// <summary>
		/// Returns true only for dead load and prestressing in either spelling, so only those cases
		/// are marked as self weight.
		/// </summary>
		private bool ConvertLoadCaseType(Loadcasetype_type type)
		{
			switch (type)
			{
				case Loadcasetype_type.Dead_load:
				case Loadcasetype_type.TYPE_CASE_DEAD: return true;
				case Loadcasetype_type.Prestressing:
				case Loadcasetype_type.TYPE_CASE_PRETENSING: return true;
				default: return false;
			}
		}

		/// <summary>
		/// Two naming schemes lead to the same domain classes. For example, LONG_LONG and Longterm
		/// both give LongTerm. SHORT_LONG gives ShortTerm, and any unlisted value also gives
		/// ShortTerm.
		/// </summary>
		private DurationClass GetDurationClass(Loadcasedurationtype loadCaseDurationType)
		{
			switch (loadCaseDurationType)
			{
				case Loadcasedurationtype.SHORT_LONG: return DurationClass.ShortTerm;
				case Loadcasedurationtype.SHORT_MEDIUM: return DurationClass.ShortMedium;
				case Loadcasedurationtype.MEDIUM_LONG: return DurationClass.MediumLong;
				case Loadcasedurationtype.LONG_LONG: return DurationClass.LongTerm;
				case Loadcasedurationtype.SHORT_SHORT: return DurationClass.Instantaneous;
				// The format's own classes, as the export writes them.
				case Loadcasedurationtype.Permanent: return DurationClass.Permanent;
				case Loadcasedurationtype.Longterm: return DurationClass.LongTerm;
				case Loadcasedurationtype.Mediumterm: return DurationClass.MediumTerm;
				case Loadcasedurationtype.Shortterm: return DurationClass.ShortTerm;
				case Loadcasedurationtype.Instantaneous: return DurationClass.Instantaneous;
				default: return DurationClass.ShortTerm;
			}
		}
	}
}
