/*
 * Builds the text of PDF tooltips for slab and fictitious shell elements. Each public method first
 * checks the print settings and returns null when tooltips are off. Otherwise it starts a new text
 * builder in the shared toolTip field. Private helpers then append lines to that builder in a
 * fixed order: a name heading, width and height, thickness (slabs only), centre of gravity and
 * self-weight. Slabs end with material information and fictitious shells with density, and the
 * accumulated text is returned. Overloads without a Guid read the load combination currently
 * selected in buildingSelector, while overloads with a Guid resolve that combination through the
 * repository and loadCombinationManager.
 */
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.BuildingElements;
using Common.Language.Mechanics;
using Common.Language.VariableNames;
using DataStructureDimension.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.File;
using FluentPDF.Text.Regular;
using System;
using PrefabPrint.Print.Material;
using PrefabPrint.Print.StoreyInformation.Text;

namespace PrefabPrint.Print.ElementInformation
{
    public class PdfShellInformationText
    {
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// The language objects supply the localized words used as labels in every tooltip line.
        /// </summary>
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly VariableNamesLanguage variableNamesLanguage = new VariableNamesLanguage();
        private readonly BuildingElementsLanguage buildingElementsLanguage = new BuildingElementsLanguage();

        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationManager loadCombinationManager;
        /// <summary>
        /// Computes the element weights and centres of gravity that the tooltip lines print.
        /// </summary>
        private readonly PdfStoreyWeightInformation pdfStoreyWeightInformation;
        private readonly PdfMaterialToolTip pdfMaterialToolTip;

        /// <summary>
        /// Scratch builder shared by all helpers and replaced at the start of each public call.
        /// Helpers must only run after a public method has assigned it, and calls on one instance
        /// must not overlap, or one tooltip's lines would land in another's builder.
        /// </summary>
        private IRegularTextBuilder toolTip;

        public PdfShellInformationText(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector,
            IUnitOfWork unitOfWork, ILoadCombinationManager loadCombinationManager, PdfStoreyWeightInformation pdfStoreyWeightInformation, PdfMaterialToolTip pdfMaterialToolTip)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.loadCombinationManager = loadCombinationManager;
            this.pdfStoreyWeightInformation = pdfStoreyWeightInformation;
            this.pdfMaterialToolTip = pdfMaterialToolTip;
        }

        public string ShellInformationToolTip(IElementDefinition<ISlabMark> slab)
        {
            // When the setting is off, the method returns null rather than an empty string, and no
            // builder is created.
            bool printToolTips = unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip();

            if (!printToolTips)
            {
                return null;
            }

            // The heading line is the language's element word, passed through UppercaseFirst,
            // followed by a dash and the element's name.
            toolTip = pdfBuilder.Add.Text(buildingElementsLanguage.Element.UppercaseFirst() + " - " + slab.Element.Name).AppendLine();
            Dimensions(slab.Mark);
            Thickness(slab.Mark);
            CenterOfGravity(slab);
            Weight(slab.Mark);
            // Material information is keyed by the Guid of whichever load combination is currently
            // selected, so the same slab can print differently after the selection changes.
            toolTip.Append(pdfMaterialToolTip.MaterialInformation(slab.Mark, buildingSelector.Loads.Get.LoadCombination().Guid));
            return toolTip.GetText();
        }

        /// <summary>
        /// This overload does the same work as the one above, but against an explicitly given
        /// combination. Guid.Empty is allowed and is handled inside Weight, while
        /// MaterialInformation receives the Guid unchanged.
        /// </summary>
        public string ShellInformationToolTip(IElementDefinition<ISlabMark> slab, Guid loadCombinationGuid)
        {
            bool printToolTips = unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip();

            if (!printToolTips)
            {
                return null;
            }

            toolTip = pdfBuilder.Add.Text(buildingElementsLanguage.Element.UppercaseFirst() + " - " + slab.Element.Name).AppendLine();
            Dimensions(slab.Mark);
            Thickness(slab.Mark);
            CenterOfGravity(slab);
            Weight(slab.Mark, loadCombinationGuid);
            toolTip.Append(pdfMaterialToolTip.MaterialInformation(slab.Mark, loadCombinationGuid));
            return toolTip.GetText();
        }

        public string FictitiousShellInformationToolTip(IElementDefinition<IFictitiousShellMark> fictitiousShell)
        {
            bool printToolTips = unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip();

            if (!printToolTips)
            {
                return null;
            }

            // Fictitious shells get no thickness line and print density instead of material
            // information.
            toolTip = pdfBuilder.Add.Text(buildingElementsLanguage.Element.UppercaseFirst() + " - " + fictitiousShell.Element.Name).AppendLine();
            Dimensions(fictitiousShell.Mark);
            CenterOfGravity(fictitiousShell);
            Weight(fictitiousShell.Mark);
            Density(fictitiousShell.Mark);
            // Density appends no trailing line break, so the returned text ends with the unit's
            // superscript.
            return toolTip.GetText();
        }

        public string FictitiousShellInformationToolTip(IElementDefinition<IFictitiousShellMark> fictitiousShell, Guid loadCombinationGuid)
        {
            bool printToolTips = unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip();

            if (!printToolTips)
            {
                return null;
            }

            toolTip = pdfBuilder.Add.Text(buildingElementsLanguage.Element.UppercaseFirst() + " - " + fictitiousShell.Element.Name).AppendLine();
            Dimensions(fictitiousShell.Mark);
            CenterOfGravity(fictitiousShell);
            Weight(fictitiousShell.Mark, loadCombinationGuid);
            Density(fictitiousShell.Mark);
            return toolTip.GetText();
        }

        /// <summary>
        /// Slab and fictitious shell definitions are both passed here as
        /// IElementDefinition&lt;ICoverMark&gt;, so both mark types must be usable as cover marks.
        /// The value prints with a "m" suffix.
        /// </summary>
        private void CenterOfGravity(IElementDefinition<ICoverMark> cover)
        {
            toolTip.Append(mechanicsLanguage.CenterOfGravity.UppercaseFirst())
                .AppendEqual()
                .Append(PdfStoreyCenterOfGravity.GetCenterOfGravityShellElement(cover)).Append(" m").AppendLine();
        }

        private void Dimensions(ICoverMark shell)
        {
            // X of the maximum XY extents is printed as the width and Y as the height, both
            // labelled in metres.
            Point2D sizes = shell.Geometry.GetMaximumSizesXY();
            toolTip.AppendMath(variableNamesLanguage.Width)
                .AppendEqual()
                .Append(sizes.X).Append(" m").AppendLine();
            toolTip.AppendMath(variableNamesLanguage.Height)
                .AppendEqual()
                .Append(sizes.Y).Append(" m").AppendLine();
        }

        private void Thickness(IThicknessMark slab)
        {
            toolTip.AppendMath(variableNamesLanguage.Thickness)
                .AppendEqual()
                .Append(slab.Thickness * 1000)
                .Append(" mm").AppendLine();
        }

        private void Weight(ISlabMark slab)
        {
            // Only the subscript depends on the combination type: "Ek" for characteristic and "Ed"
            // for everything else. Both branches print the same factored weight.
            LoadCombinationType loadCombinationType = buildingSelector.Loads.Get.LoadCombination().LoadCombinationType;
            if (loadCombinationType == LoadCombinationType.Characteristic)
            {
                toolTip.AppendMath(variableNamesLanguage.SelfWeight)
                    .AppendMathSubscript("Ek")
                    .AppendEqual()
                    .Append(SelfWeightCoefficientShellElement(slab))
                    .Append(" kN").AppendLine();
            }
            else
            {
                toolTip.AppendMath(variableNamesLanguage.SelfWeight)
                    .AppendMathSubscript("Ed")
                    .AppendEqual()
                    .Append(SelfWeightCoefficientShellElement(slab))
                    .Append(" kN").AppendLine();
            }
        }

        private void Weight(IFictitiousShellMark fictitiousShell)
        {
            // This is the fictitious-shell counterpart of the slab Weight above, with the same
            // Ek/Ed choice based on the selected combination.
            LoadCombinationType loadCombinationType = buildingSelector.Loads.Get.LoadCombination().LoadCombinationType;
            if (loadCombinationType == LoadCombinationType.Characteristic)
            {
                toolTip.AppendMath(variableNamesLanguage.SelfWeight)
                    .AppendMathSubscript("Ek")
                    .AppendEqual()
                    .Append(SelfWeightCoefficientShellElement(fictitiousShell))
                    .Append(" kN").AppendLine();
            }
            else
            {
                toolTip.AppendMath(variableNamesLanguage.SelfWeight)
                    .AppendMathSubscript("Ed")
                    .AppendEqual()
                    .Append(SelfWeightCoefficientShellElement(fictitiousShell))
                    .Append(" kN").AppendLine();
            }
        }

        private void Weight(ISlabMark slab, Guid loadCombinationGuid)
        {
            // An empty Guid skips the repository lookup and is labelled characteristic. The
            // coefficient is still requested from loadCombinationManager with Guid.Empty.
            if (loadCombinationGuid == Guid.Empty)
            {
                toolTip.AppendMath(variableNamesLanguage.SelfWeight)
                    .AppendMathSubscript("Ek")
                    .AppendEqual()
                    .Append(SelfWeightCoefficientShellElement(loadCombinationGuid, slab))
                    .Append(" kN").AppendLine();
                return;
            }

            // The looked-up combination is dereferenced directly, so a non-empty Guid must exist
            // in the repository.
            LoadCombinationType loadCombinationType = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid).LoadCombinationType;
            if (loadCombinationType == LoadCombinationType.Characteristic)
            {
                toolTip.AppendMath(variableNamesLanguage.SelfWeight)
                    .AppendMathSubscript("Ek")
                    .AppendEqual()
                    .Append(SelfWeightCoefficientShellElement(loadCombinationGuid, slab))
                    .Append(" kN").AppendLine();
            }
            else
            {
                toolTip.AppendMath(variableNamesLanguage.SelfWeight)
                    .AppendMathSubscript("Ed")
                    .AppendEqual()
                    .Append(SelfWeightCoefficientShellElement(loadCombinationGuid, slab))
                    .Append(" kN").AppendLine();
            }
        }

        private void Weight(IFictitiousShellMark fictitiousShell, Guid loadCombinationGuid)
        {
            // This applies the same empty-Guid rule as the slab overload: "Ek" label with no
            // repository lookup.
            if (loadCombinationGuid == Guid.Empty)
            {
                toolTip.AppendMath(variableNamesLanguage.SelfWeight)
                    .AppendMathSubscript("Ek")
                    .AppendEqual()
                    .Append(SelfWeightCoefficientShellElement(loadCombinationGuid, fictitiousShell))
                    .Append(" kN").AppendLine();
                return;
            }

            // Only the subscript is chosen from the combination type, as in the slab version.
            LoadCombinationType loadCombinationType = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid).LoadCombinationType;
            if (loadCombinationType == LoadCombinationType.Characteristic)
            {
                toolTip.AppendMath(variableNamesLanguage.SelfWeight)
                    .AppendMathSubscript("Ek")
                    .AppendEqual()
                    .Append(SelfWeightCoefficientShellElement(loadCombinationGuid, fictitiousShell))
                    .Append(" kN").AppendLine();
            }
            else
            {
                toolTip.AppendMath(variableNamesLanguage.SelfWeight)
                    .AppendMathSubscript("Ed")
                    .AppendEqual()
                    .Append(SelfWeightCoefficientShellElement(loadCombinationGuid, fictitiousShell))
                    .Append(" kN").AppendLine();
            }
        }

        private double SelfWeightCoefficientShellElement(ISlabMark slab)
        {
            // The factored self-weight is the selected combination's partial coefficient times the
            // element's weight. For example, a coefficient of 1.35 and a weight of 40 give 54,
            // printed as 54 kN.
            double partialCoefficient = buildingSelector.Loads.Get.GetSelfWeightPartialCoefficient();

            double selfWeight = pdfStoreyWeightInformation.GetWeightShellElement(slab);

            return partialCoefficient * selfWeight;
        }

        private double SelfWeightCoefficientShellElement(IFictitiousShellMark fictitiousShell)
        {
            // This computes the same product as the slab version, with the weight taken from the
            // fictitious shell mark.
            double partialCoefficient = buildingSelector.Loads.Get.GetSelfWeightPartialCoefficient();

            double selfWeight = pdfStoreyWeightInformation.GetWeightShellElement(fictitiousShell);

            return partialCoefficient * selfWeight;
        }

        private double SelfWeightCoefficientShellElement(Guid loadCombinationGuid, ISlabMark slab)
        {
            // The coefficient comes from the given combination Guid instead of the current
            // selection, and the weight from pdfStoreyWeightInformation is unchanged.
            double partialCoefficient = loadCombinationManager.GetSelfWeightPartialCoefficient(loadCombinationGuid);

            double selfWeight = pdfStoreyWeightInformation.GetWeightShellElement(slab);

            return partialCoefficient * selfWeight;
        }

        private double SelfWeightCoefficientShellElement(Guid loadCombinationGuid, IFictitiousShellMark fictitiousShell)
        {
            // This is the Guid-based product for fictitious shells and matches the slab overload
            // above.
            double partialCoefficient = loadCombinationManager.GetSelfWeightPartialCoefficient(loadCombinationGuid);

            double selfWeight = pdfStoreyWeightInformation.GetWeightShellElement(fictitiousShell);

            return partialCoefficient * selfWeight;
        }

        private void Density(IFictitiousShellMark fictitiousShell)
        {
            // Density is scaled by 1000 before the "kg/m" label and a superscript 2, so a stored
            // 0.25 prints as 250.
            toolTip.AppendMath("ρ")
                .AppendEqual()
                .Append(fictitiousShell.Density * 1000).Append(" kg/m").AppendSuperScript("2");
        }
    }
}
