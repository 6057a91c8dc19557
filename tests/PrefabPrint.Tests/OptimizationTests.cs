using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.Loads;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using PrefabPrint.PlasticOptimization.Dialog;
using PrefabPrint.PlasticOptimization.OptimizationModes;
using PrefabPrint.Services.LoadCombinations.Equilibrium.LoadTypes;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// Plastic optimisation (job 9) of the example model, in both modes, run as
    /// OptimizationPlastic runs them: every calculated combination starts as solved, the progress
    /// dialog gets its estimation, the mode optimises, the dialog finishes.
    /// </summary>
    [Collection("Kernel")]
    public class OptimizationTests
    {
        /// <summary>
        /// By hand, for wall W1 (6 x 3 m, 0.2 m thick, C30/37 of mass 2.4 t/m3) under ULS (dead
        /// load 1.35): its self-weight is 1.35 * 2.4 * 9.81 * 3 * 0.2 = 19.07064 kN per metre of
        /// foot. Spread evenly, that is the least utilisation the foot's compression limit of
        /// 40 kN/m allows: 19.07064 / 40 = 48 %. W2 carries the same per metre.
        /// </summary>
        private const double FootLoad = 1.35 * 2.4 * 9.81 * 3 * 0.2;

        [Fact]
        public void TheFullModelModeAsAppBindsItCarriesEachWallEvenlyOnItsFoot()
        {
            IUnitOfWork unitOfWork = ImportModel(WithEdgeConnectionsAtTheWallFeet);
            var optimizeModel = IoC.Get<IOptimizeModel>();
            Assert.IsType<OptimizeFullModelMode>(optimizeModel);

            string message = Optimize(optimizeModel, IoC.Get<IPlasticDialogOptimizationProgress>());

            Assert.Contains("ULS Utilization 48 %", message);
            AssertW1FootCarriesItsWeight(unitOfWork);
        }

        [Fact]
        public void TheStoreyModeGivesTheSameUtilisationOnTheOneStoreyModel()
        {
            IUnitOfWork unitOfWork = ImportModel(WithEdgeConnectionsAtTheWallFeet);

            string message = Optimize(IoC.Get<OptimizeByStoreyMode>(), IoC.Get<PlasticDialogStoreyMode>());

            Assert.Contains("ULS Utilization 48 %", message);
            AssertW1FootCarriesItsWeight(unitOfWork);
        }

        /// <summary>
        /// In the example model as it is, the walls have no edge connection at their feet, so
        /// nothing carries their weight down to the supports.
        /// </summary>
        [Fact]
        public void ACombinationWithoutASolutionIsReportedAndKeepsNoResults()
        {
            IUnitOfWork unitOfWork = ImportModel(model => model);

            string message = Optimize(IoC.Get<IOptimizeModel>(), IoC.Get<IPlasticDialogOptimizationProgress>());

            Assert.Contains("ULS - No solution", message);
            Assert.False(unitOfWork.LoadCombinationRepository.GetAll().Single().IsPlasticSolutionFound);
            Assert.Empty(unitOfWork.DimensionResultRepository.GetAll());
            // The shells that cannot be solved on their own are named to the user.
            Assert.True(SpinWait.SpinUntil(() => AppKernel.Log().Contains("W1 is not solvable."), 20000));
        }

        /// <summary>
        /// A truss T1 at y = 5, in the plane of no wall or slab, has no end in a shell: it is left
        /// out of the optimisation, which still carries the walls as before, and the user is told.
        /// </summary>
        [Fact]
        public void ATrussWithNoEndInAShellIsNamedAsLeftOut()
        {
            IUnitOfWork unitOfWork = ImportModel(model => WithEdgeConnectionsAtTheWallFeet(model).Replace("<loads>",
                "<bar guid=\"" + Guid.NewGuid() + "\" name=\"T1\" type=\"truss\"><bar_part guid=\"" + Guid.NewGuid() + "\" name=\"T1.1\" complex_material=\"f0000000-0000-4000-8000-000000000001\" complex_section=\"e0000000-0000-4000-8000-000000000001\">" +
                "<curve type=\"line\"><point x=\"1\" y=\"5\" z=\"1\" /><point x=\"3\" y=\"5\" z=\"1\" /></curve><local-y x=\"0\" y=\"1\" z=\"0\" /></bar_part>" +
                "<truss_behaviour><compression><fixed_neg_capacity /></compression><tension><fixed_neg_capacity /></tension></truss_behaviour></bar><loads>"));

            string message = Optimize(IoC.Get<IOptimizeModel>(), IoC.Get<IPlasticDialogOptimizationProgress>());

            Assert.Contains("ULS Utilization 48 %", message);
            AssertW1FootCarriesItsWeight(unitOfWork);
            Assert.True(SpinWait.SpinUntil(() => Regex.IsMatch(AppKernel.Log(), "not connected to shell\\. They will be excluded .*, T1"), 20000));
        }

        /// <summary>
        /// The equilibrium check that OptimizationPlastic runs after optimising, on the results that
        /// ResultsImportTests imports, made to balance: the line supports' results go, and P1 is
        /// moved under the resultant of the combination's loads (all downwards: the self-weight and
        /// the live load) and carries all of it.
        /// </summary>
        [Fact]
        public void ACombinationIsInEquilibriumOnlyWhenItsReactionsBalanceItsLoads()
        {
            IUnitOfWork unitOfWork = AppKernel.ImportModelWithResults();
            unitOfWork.DimensionResultRepository.RemoveAll();
            Guid uls = unitOfWork.LoadCombinationRepository.GetAll().Single().Guid;
            var forces = IoC.Get<ForcesMomentAroundOrigo>();
            Forces3D loads = forces.GetEquilibriumForces()[uls].Subtract(forces.GetSupportForces(uls));
            IPointSupportResult reaction = unitOfWork.PointSupportResultRepository.GetAllInLoadCombination(uls).Single();
            double load = loads.Force.Z;
            unitOfWork.PointSupportRepository.Get(reaction.SupportGuid).Position = new Point3D(-loads.Moment.Y / load, loads.Moment.X / load, 0);
            reaction.Force = new Point3D(0, 0, -load);
            var loadCombinationManager = IoC.Get<ILoadCombinationManager>();

            Assert.True(loadCombinationManager.IsLoadCombinationsInEquilibrium()[uls]);
            reaction.Force.Scale(0.9);
            Assert.False(loadCombinationManager.IsLoadCombinationsInEquilibrium()[uls]);
        }

        private static void AssertW1FootCarriesItsWeight(IUnitOfWork unitOfWork)
        {
            IDimensionResult foot = unitOfWork.DimensionResultRepository.GetAll().Single(x => x.ElementGuid == ResultsImportTests.W1 && x.LineIndex == 0);
            ILineDistribution compression = Assert.Single(foot.ForceDistribution.Y);
            Assert.Equal(0, compression.x1, 3);
            Assert.Equal(6, compression.x2, 3);
            Assert.Equal(-FootLoad, compression.y1, 0.001);
            Assert.Equal(-FootLoad, compression.y2, 0.001);
        }

        /// <summary>
        /// The walls of the example model with the edge connection EC2 at their feet, over the
        /// line supports L1 and L2, whose compression is limited to 40 kN/m.
        /// </summary>
        private static string WithEdgeConnectionsAtTheWallFeet(string model)
        {
            foreach (string foot in new[] { "<point x=\"6\" y=\"0\" z=\"0\" /></edge>", "<point x=\"0\" y=\"4\" z=\"0\" /></edge>" })
            {
                Assert.Contains(foot, model);
                model = model.Replace(foot, foot.Replace("</edge>", "") +
                    "<edge_connection guid=\"" + Guid.NewGuid() + "\" name=\"EC2\" moving_local=\"false\" joined_start_point=\"true\" joined_end_point=\"true\"><rigidity_data>" +
                    "<motions x_neg=\"1e7\" x_pos=\"1e7\" y_neg=\"1e7\" y_pos=\"1e7\" z_neg=\"1e7\" z_pos=\"1e7\" />" +
                    "<rotations x_neg=\"0\" x_pos=\"0\" y_neg=\"0\" y_pos=\"0\" z_neg=\"0\" z_pos=\"0\" />" +
                    "<plastic_limit_forces y_neg=\"40\" /></rigidity_data></edge_connection></edge>");
            }

            return model;
        }

        /// <summary>
        /// The model, imported as the import does; it holds no results, so its combination is
        /// marked calculated as the results import marks it.
        /// </summary>
        private static IUnitOfWork ImportModel(Func<string, string> edit)
        {
            IUnitOfWork unitOfWork = AppKernel.ImportModel(edit);
            unitOfWork.LoadCombinationRepository.GetAll().Single().Active = true;
            return unitOfWork;
        }

        /// <summary>
        /// Returns the text of the progress dialog.
        /// </summary>
        private static string Optimize(IOptimizeModel optimizeModel, IPlasticDialogOptimizationProgress progress)
        {
            var unitOfWork = IoC.Get<IUnitOfWork>();
            IoC.UI.CloseAllDialogs();
            unitOfWork.DimensionResultRepository.RemoveAll();
            foreach (var loadCombination in unitOfWork.LoadCombinationRepository.GetAll())
            {
                loadCombination.IsPlasticSolutionFound = true;
            }

            progress.AddProgressEstimation();
            optimizeModel.Optimize();
            progress.FinishProgress();
            return IoC.UI.GetProgressDialogViewModel("ImportFile", 1000).MessageStringBuilder.ToString();
        }
    }
}
