/*
 * Builds and registers the PDF layer memberships of a floor load plan from a shared set of
 * properties: element type, up or down direction, top or bottom side, a load-combination layer and
 * any extra layers. Callers set these properties and then call GetLayerMembershipName, GetColor or
 * GetValueString, which read the current values. AddLayerColumnMemberships overwrites IsUp, IsTop
 * and ElementType while it registers every combination, then puts the caller's values back.
 * Drawing code and membership registration must agree on these names, so both go through this
 * class.
 */
using System.Collections.Generic;
using Common.ExtensionMethods;
using Domain.DataTransferObject.Enums;
using FluentPDF.File;
using FluentPDF.Layer.Membership;
using FluentPDF.Text.Regular;
namespace PrefabPrint.Print.Drawing.Storey.Loads.Maximum.Layers
{
	public class FloorLoadPlanMembershipLayerBuilder
	{
		private readonly IPdfBuilder pdfBuilder;

		public List<string> AdditionalLayers { get; set; } = new List<string>();


		public ElementType ElementType { get; set; }

		public bool IsTop { get; set; }

		public bool IsUp { get; set; }

		public string LoadCombinationLayer { get; set; }

		public FloorLoadPlanMembershipLayerBuilder(IPdfBuilder pdfBuilder)
		{
			this.pdfBuilder = pdfBuilder;
		}

		public string GetLayerMembershipName()
		{
			// For example, RebarAnchorage with IsUp false, IsTop true and LoadCombinationLayer "X"
			// gives "RebarAnchorageDownTopX". For Shell the top or bottom part is empty, and a
			// null LoadCombinationLayer adds nothing.
			return $"{ElementType}{GetUpDownLayerName()}{GetTopBottomLayerName()}{LoadCombinationLayer}";
		}

		public string GetTopBottomLayerName()
		{
			// Shell has no top or bottom part, which matches AddLayerColumnMembership leaving out
			// that layer for shells.
			if (ElementType == ElementType.Shell)
			{
				return string.Empty;
			}
			if (!IsTop)
			{
				return "Bottom";
			}
			return "Top";
		}

		public string GetUpDownLayerName()
		{
			if (!IsUp)
			{
				return "Down";
			}
			return "Up";
		}

		public void AddLayerColumnMemberships(List<ElementType> elementTypes)
		{
			// The caller's state is saved because the loops below overwrite it, and the builder is
			// used again afterwards.
			bool isTop = IsTop;
			bool isUp = IsUp;
			ElementType elementType = ElementType;
			List<bool> topValues = new List<bool> { true, false };
			List<bool> upValues = new List<bool>();
			upValues.Add(true);
			upValues.Add(false);
			// Registers 2 up values × 2 top values × each element type, so one type gives four
			// memberships. For Shell, the two top values produce the same name.
			foreach (bool up in upValues)
			{
				IsUp = up;
				foreach (bool top in topValues)
				{
					IsTop = top;
					foreach (ElementType memberElementType in elementTypes)
					{
						ElementType = memberElementType;
						AddLayerColumnMembership();
					}
				}
			}
			IsTop = isTop;
			IsUp = isUp;
			ElementType = elementType;
		}

		public string GetValueString(double value)
		{
			// The prefix is chosen by IsUp, and the value is then rounded to a whole number.
			IRegularTextBuilder text = pdfBuilder.Add.Text(IsUp ? "\u0101 " : "\u00fe ");
			return text.Append(value.Round(0)).GetText();
		}

		public FluentPDF.Enum.Color GetColor()
		{
			if (!IsUp)
			{
				return FluentPDF.Enum.Color.Red;
			}
			return FluentPDF.Enum.Color.DarkGreen;
		}

		private void AddLayerColumnMembership()
		{
			// The membership's name is the one from GetLayerMembershipName, so content added under
			// that name belongs to the layers listed here.
			IAddLayerBuilder addLayerBuilder = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(GetLayerMembershipName()).AllOn()
				.AddLayer(ElementType.ToString())
				.AddLayer(GetUpDownLayerName());
			if (!string.IsNullOrEmpty(LoadCombinationLayer))
			{
				addLayerBuilder.AddLayer(LoadCombinationLayer);
			}
			if (ElementType != ElementType.Shell)
			{
				addLayerBuilder.AddLayer(GetTopBottomLayerName());
			}
			foreach (string additionalLayer in AdditionalLayers)
			{
				addLayerBuilder.AddLayer(additionalLayer);
			}
			addLayerBuilder.Build();
		}
	}
}
