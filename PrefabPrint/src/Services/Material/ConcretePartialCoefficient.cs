/*
 * Supplies partial coefficients for reinforcement and for concrete compression, chosen by load
 * combination type or by a load combination looked up by guid. The material-guid overloads load
 * the material and go on only for concrete materials, fetching the concrete through
 * MaterialPropertyGuid and delegating to the IConcrete overloads. Otherwise they show a message
 * through IoC.UI, log a warning and return 0. The IConcrete overloads choose between the ultimate
 * coefficient and the service/accident one. For reinforcement by load combination guid, the
 * ultimate and accident cases are divided by AlphaCompression.
 */
using System;
using Common.InversionOfControl.Base;
using Domain.Models.Dimension.Material.Types;
using Domain.Services.LoadCombinations;
using Domain.Services.Material;
using Domain.Services.Material.Concrete;
using Domain.UnitOfWork;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.DataTransferObject.Enums;
using DataStructureDimension.Enums;

namespace PrefabPrint.Services.Material
{
    /// <inheritdoc />
    public class ConcretePartialCoefficient : IConcretePartialCoefficient
    {
        /// <summary>
        /// Source of materials, concrete properties and load combinations, read anew on every call.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcretePartialCoefficient"/> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        public ConcretePartialCoefficient(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <inheritdoc />
        public double Reinforcement(Guid concreteMaterialGuid, LoadCombinationType loadCombinationType)
        {
            var material = unitOfWork.MaterialRepository.Get(concreteMaterialGuid);
            if (material.MaterialType == MaterialType.Concrete)
            {
                var concrete = unitOfWork.ConcreteMaterialRepository.Get(material.MaterialPropertyGuid);
                return Reinforcement(concrete, loadCombinationType);
            }

            // A non-concrete material gets a dialog and a warning, and callers receive a zero
            // coefficient rather than an exception.
            MessageBoxDialogViewModel viewModel = new MessageBoxDialogViewModel
            {
                CancelText = "OK",
                Title = "Material not supported for anchoring",
            };
            viewModel.MessageStringBuilder.Append("We are working on supporting anchorage of other types than steel.");

            IoC.UI.ShowMessageThreadSafe(viewModel);
            IoC.Logger.Warn("Rebar anchorage of type other than steel not supported");
            return 0;
        }

        /// <inheritdoc />
        public double Reinforcement(Guid concreteMaterialGuid, Guid loadCombinationGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(concreteMaterialGuid);

            if (material.MaterialType == MaterialType.Concrete)
            {
                var concrete = unitOfWork.ConcreteMaterialRepository.Get(material.MaterialPropertyGuid);
                // This overload applies the AlphaCompression division for ultimate and accident
                // combinations, which the type-based overload does not.
                return Reinforcement(concrete, loadCombinationGuid);
            }

            MessageBoxDialogViewModel viewModel = new MessageBoxDialogViewModel
            {
                CancelText = "OK",
                Title = "Material not supported for anchoring",
            };
            viewModel.MessageStringBuilder.Append("We are working on supporting anchorage of other types than steel.");

            IoC.UI.ShowMessageThreadSafe(viewModel);
            IoC.Logger.Warn("Rebar anchorage of type other than steel not supported");
            return 0;
        }

        /// <inheritdoc />
        public double Reinforcement(IConcrete concrete, LoadCombinationType loadCombinationType)
        {
            // A null concrete shows an error dialog, logs, and yields 0.
            if (concrete == null)
            {
                MessageBoxDialogViewModel viewModel = new MessageBoxDialogViewModel
                {
                    CancelText = "OK",
                    Title = "Error"
                };
                viewModel.MessageStringBuilder.Append("The material is null");
                IoC.UI.ShowMessageThreadSafe(viewModel);
                IoC.Logger.Warn("Concrete is null");
                return 0;
            }

            // Only Ultimate picks the ultimate reinforcement coefficient. Every other type,
            // accident included, gets the service/accident coefficient undivided.
            if (loadCombinationType == LoadCombinationType.Ultimate)
            {
                return concrete.PartialCoefficientReinforcement;
            }

            return concrete.PartialServiceAccidentCoefficientReinforcement;
        }

        /// <inheritdoc />
        public double Reinforcement(IConcrete concrete, Guid loadCombinationGuid)
        {
            var loadcombination = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid);
            if (loadcombination != null)
            {
                // Ultimate is tested before accident. For example, coefficient 1.15 with
                // AlphaCompression 0.85 gives 1.15/0.85 ≈ 1.353.
                if (loadcombination.IsUltimate())
                {
                    return concrete.PartialCoefficientReinforcement / concrete.AlphaCompression;
                }

                if (loadcombination.IsTypeAccident())
                {
                    return concrete.PartialServiceAccidentCoefficientReinforcement / concrete.AlphaCompression;
                }
            }
            // An unknown guid, or a combination that is neither ultimate nor accident, returns the
            // service/accident coefficient without dividing by AlphaCompression.
            return concrete.PartialServiceAccidentCoefficientReinforcement;
        }




        /// <summary>
        /// Concrete compression coefficient
        /// </summary>
        /// <param name="concreteMaterialGuid">The concrete material guid.</param>
        /// <param name="loadCombinationGuid">The load combination guid.</param>
        /// <returns></returns>
        public double ConcreteCompression(Guid concreteMaterialGuid, Guid loadCombinationGuid)
        {
            var material = unitOfWork.MaterialRepository.Get(concreteMaterialGuid);

            if (material.MaterialType == MaterialType.Concrete)
            {
                var concrete = unitOfWork.ConcreteMaterialRepository.Get(material.MaterialPropertyGuid);
                return ConcreteCompression(concrete, loadCombinationGuid);
            }

            // Same fallback as the reinforcement overloads, worded for shells: dialog, warning,
            // then 0.
            MessageBoxDialogViewModel viewModel = new MessageBoxDialogViewModel
            {
                CancelText = "OK",
                Title = "Material not supported for shell",
            };
            viewModel.MessageStringBuilder.Append("We are working on supporting shells which does not have material type concrete");

            IoC.UI.ShowMessageThreadSafe(viewModel);
            IoC.Logger.Warn("Shell material not supported");
            return 0;
        }

        /// <summary>
        /// Concrete compression coefficient
        /// </summary>
        /// <param name="concrete">The concrete.</param>
        /// <param name="loadCombinationGuid">The load combination guid.</param>
        /// <returns></returns>
        public double ConcreteCompression(IConcrete concrete, Guid loadCombinationGuid)
        {
            if (concrete == null)
            {
                MessageBoxDialogViewModel viewModel = new MessageBoxDialogViewModel
                {
                    CancelText = "OK",
                    Title = "Error"
                };
                viewModel.MessageStringBuilder.Append("The material is null");
                IoC.UI.ShowMessageThreadSafe(viewModel);
                IoC.Logger.Warn("Concrete is null");
                return 0;
            }

            // An unknown load combination falls back to the ultimate compression coefficient. The
            // reinforcement guid overload falls back to the service/accident one instead.
            var loadCombination = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid);
            if (loadCombination == null)
            {
                return concrete.PartialCoefficientCompressionConcrete;
            }
            
            // The type is compared directly, and nothing here is divided by AlphaCompression.
            if (loadCombination.LoadCombinationType == LoadCombinationType.Ultimate)
            {
                return concrete.PartialCoefficientCompressionConcrete;
            }
        
            
            // Accident and every other non-ultimate combination take the service/accident
            // compression coefficient.
            return concrete.PartialServiceAccidentCoefficientCompressionConcrete;
        }
    }
}
