/*
 * Builds small StruXML models with the FluentStruXML builders, saves them to a new file and reads
 * them back with Database.Load to check what was written. The static guids tie the definitions to
 * the references that point at them: the material to the shells, the load case to the combination
 * and loads, the support group to the support. AddRectangle draws the outer contour that both
 * tests' shells use, and AssertPoint compares saved coordinates. The second test checks how a
 * wall's local axes place its outline and hole, and where its centre of gravity lands.
 */
using System;
using System.Linq;
using Fluent.StruXML;
using Fluent.StruXML.Loads.LoadCase;
using PribeDex.Interop.StruXml.Data;
using Xunit;

namespace PrefabPrint.Tests
{
    public class FluentStruXmlTests
    {
        /// <summary>
        /// Set on the material and passed to the shells as their material, so the saved parts can
        /// be matched to it by guid.
        /// </summary>
        private static readonly Guid Material = Guid.NewGuid();
        /// <summary>
        /// Given to the load case, then referred to by the combination and by both loads.
        /// </summary>
        private static readonly Guid LoadCase = Guid.NewGuid();
        /// <summary>
        /// The support refers to this guid before the group that carries it is defined; the file
        /// still loads back with the reference.
        /// </summary>
        private static readonly Guid SupportGroup = Guid.NewGuid();

        [Fact]
        public void AModelBuiltAsTheExportDoesLoadsBackWithItsElements()
        {
            string file = AppKernel.NewPath(".struxml");
            // Checked again as the wall part's guid and the point load's assigned structure.
            Guid wall = Guid.NewGuid();
            Guid slab = Guid.NewGuid();

            // The order of calls follows StruXMLBuilder and the builders it calls in 010.
            var fluent = new FluentStruXML();
            // The country comes back on the model and also on the material, which is not given one
            // of its own.
            fluent.NewStruXML().SetGuid(Guid.NewGuid()).SetSourceSoftware("PFP").SetCountry(Eurocodetype.Finnish);
            fluent.AddAxis().SetGuid(Guid.NewGuid()).SetId(1).SetIdIsLetter(true).SetPrefix("").SetStartPoint(0, 0).SetEndPoint(10, 0).Build();
            fluent.AddStorey().SetGuid(Guid.NewGuid()).SetName("Level 1").SetXDimension(10).SetYDimension(8).SetOrigo(0, 0, 3).SetDirection(1, 0).Build();
            // The mass is given as 2500 and comes back as 2.5, while the elasticity modulus comes
            // back unchanged as E_2.
            fluent.AddMaterial().SetName("C30/37").SetGuid(Material).Concrete()
                .SetMass(2500).SetFck(30).SetFctk(2).SetFctm(2.9).SetEcm(33000)
                .PartialCoefficientCompressionConcrete(1.5).PartialServiceAccidentCoefficientCompressionConcrete(1.2).SetGammaCE(1.2)
                .SetGammaS0(1.15).SetGammaS1(1).SetAlphaCc(1).SetAlphaCt(1).SetEpsc3(1.75).SetEpscu3(3.5)
                .SetCoefficientOfLinearThermalExpansion(1e-5).SetDefault().SetElasticityModulus(33000).Build();
            // Local x runs along global x and local y along global z, so the 4 x 3 rectangle spans
            // x 10 to 14 and z 0 to 3 at y = 5, with its centre at (12, 5, 1.5).
            AddRectangle(fluent.AddShell().SetName("W1").SetGuid(wall).Wall().SetMaterialGuid(Material).SetThickness(0.2)
                .SetPlacement(10, 5, 0).SetLocalX(1, 0, 0).SetLocalY(0, 0, 1).OuterGeometry(), 4, 3)
                .BuildGeometry().SetAlignment().Center().BuildSlab();
            // A flat plate at height 3; its 6 x 4 rectangle has its centre at (3, 2, 3).
            AddRectangle(fluent.AddShell().SetName("P1").SetGuid(slab).Plate().SetMaterialGuid(Material).SetThickness(0.25)
                .SetPlacement(0, 0, 3).SetLocalX(1, 0, 0).SetLocalY(0, 1, 0).OuterGeometry(), 6, 4)
                .BuildGeometry().SetAlignment().Top().BuildSlab();
            // The SelfWeight type is read back as Dead_load.
            fluent.AddLoadCase().SetGuid(LoadCase).SetName("Self weight").SetLoadCaseType(LoadCaseType.SelfWeight).DurationClass(Loadcasedurationtype.Permanent).Build();
            fluent.AddLoadCombination().SetGuid(Guid.NewGuid()).SetName("ULS").Type(Loadcombtype.Fundamental_ULS).AddLoadCase(LoadCase).GammaFactor(1.35).Build();
            fluent.AddLoad().PointLoad().SetGuid(Guid.NewGuid()).LoadCase(LoadCase).Location(1, 2, 3).Direction(0, 0, -1).SetValue(10).AssignedToStructure(slab).Build();
            // Values 5 and 6 at the two ends; the saved line load keeps the end point (14, 5, 3),
            // and its normal is read back as (0, 0, 1).
            fluent.AddLoad().LineLoad().SetGuid(Guid.NewGuid()).LoadCase(LoadCase).StartLocation(10, 5, 3).StartValue(5)
                .EndLocation(14, 5, 3).EndValue(6).Direction(0, 0, -1).Comment("S1").Build();
            fluent.AddSupport().PointSupport().SetGuid(Guid.NewGuid()).SetName("S1").Location(4, 0, 0).XDirection(1, 0, 0).YDirection(0, 1, 0)
                .SupportGroup().SetGuid(SupportGroup).Build();
            // Only the negative z motion and plastic limit are given; the positive z plastic limit
            // stays unspecified in the file.
            fluent.AddSupport().DefinePointSupportGroup().SetGuid(SupportGroup).SetName("Hinge").Detach(Detach_type.Det_none)
                .MotionZNegative(1e7).RotationXPositive(0).PlasticLimitForceZNegative(500).Build();
            fluent.Save(file);

            Database model = Database.Load(file);

            Assert.Equal("PFP", model.Source_software);
            Assert.Equal(Eurocodetype.Finnish, model.Country);
            Assert.Equal(10, model.Entities.Axes.Single().End_point.X);
            Assert.Equal(3, model.Entities.Storeys.Single().Origo.Z);
            var concrete = (Material_typeConcrete)model.Materials.Material.Single(m => m.Guid == Material.ToString()).Item;
            Assert.Equal(2.5, concrete.Mass);
            Assert.Equal(33000, concrete.E_2);
            Assert.Equal(Eurocodetype.Finnish, model.Materials.Material.Single().Country);

            // Slabs come back in the order they were added: the wall first, then the plate.
            Slab_type wallSlab = model.Entities.Slab[0];
            Assert.Equal(Slabtype.Wall, wallSlab.Type);
            Assert.Equal(Slabtype.Plate, model.Entities.Slab[1].Type);
            Slab_part_type wallPart = wallSlab.Slab_part.Single();
            Assert.Equal(wall.ToString(), wallPart.Guid);
            // The part name is the shell name with ".1" after it.
            Assert.Equal("W1.1", wallPart.Name);
            Assert.Equal(Material.ToString(), wallPart.Complex_material);
            Assert.Equal(Ver_align.center, wallPart.Alignment);
            Assert.Equal(0.2, wallPart.Thickness.Single().Val);
            // The thickness point is the wall's placement.
            AssertPoint(10, 5, 0, wallPart.Thickness.Single());
            // The local rectangle (0,0)-(4,3) stands in the global x-z plane at y = 5.
            Edge_type secondEdge = wallPart.Contour.Single().Edge[1];
            // The second edge runs from local (4, 0) to (4, 3), which the wall's axes put at (14,
            // 5, 0) and (14, 5, 3).
            Assert.Equal(Edgetype.LINE, secondEdge.Type);
            AssertPoint(14, 5, 0, secondEdge.Point[0]);
            AssertPoint(14, 5, 3, secondEdge.Point[1]);
            AssertPoint(12, 5, 1.5, wallPart.Local_pos);
            AssertPoint(3, 2, 3, model.Entities.Slab[1].Slab_part.Single().Local_pos);

            Load_case_type loadCase = model.Entities.Loads.Load_case.Single();
            Assert.Equal(Loadcasetype_type.Dead_load, loadCase.Type);
            Assert.Equal(Loadcasedurationtype.Permanent, loadCase.Duration_class);
            Load_combination_type combination = model.Entities.Loads.Load_combination.Single();
            Assert.Equal(Loadcombtype.Fundamental_ULS, combination.Type);
            Assert.Equal(LoadCase.ToString(), combination.Load_case.Single().Guid);
            Assert.Equal(1.35, combination.Load_case.Single().Gamma);

            Point_load_type pointLoad = model.Entities.Loads.Point_load.Single();
            Assert.Equal(Force_load_type.Force, pointLoad.Load_type);
            Assert.Equal(10, pointLoad.Load.Val);
            AssertPoint(1, 2, 3, pointLoad.Load);
            Assert.Equal(slab.ToString(), pointLoad.Assigned_structure);
            Line_load_type lineLoad = model.Entities.Loads.Line_load.Single();
            Assert.Equal(new[] { 5.0, 6.0 }, lineLoad.Load.Select(l => l.Val));
            AssertPoint(14, 5, 3, lineLoad.Edge.Point[1]);
            AssertPoint(0, 0, 1, lineLoad.Normal);
            Assert.Equal("S1", lineLoad.Comment);

            Point_support_type support = model.Entities.Supports.Point_support.Single();
            AssertPoint(4, 0, 0, support.Position);
            var group = (Support_rigidity_data_typeGroup)support.Item;
            Assert.Equal(ItemsChoiceType5.Reference_guid, group.ItemsElementName.Single());
            Assert.Equal(SupportGroup.ToString(), ((Reference_type)group.Items.Single()).Guid);
            // The group's rigidity is read from the model-level list of point support group types,
            // not from the support itself.
            var rigidity = (Rigidity_data_type2)model.Point_support_group_types.Single().Item;
            Assert.Equal(1e7, rigidity.Motions.Z_neg);
            Assert.Equal(500, rigidity.Plastic_limit_forces.Z_neg);
            Assert.False(rigidity.Plastic_limit_forces.Z_posSpecified);
        }

        [Fact]
        public void AWallWithAHoleIsPlacedInItsPlaneWithItsCentreOfGravity()
        {
            string file = AppKernel.NewPath(".struxml");
            var fluent = new FluentStruXML();
            fluent.NewStruXML().SetGuid(Guid.NewGuid()).SetSourceSoftware("PFP").SetCountry(Eurocodetype.DK);

            // A wall along the global y axis: local x is global y, local y is global z.
            var holes = AddRectangle(fluent.AddShell().SetName("W2").SetGuid(Guid.NewGuid()).Wall().SetMaterialGuid(Material).SetThickness(0.2)
                .SetPlacement(2, 0, 0).SetLocalX(0, 2, 0).SetLocalY(0, 0, 5).OuterGeometry(), 4, 3);
            // AddHole followed at once by BuildContour gives a hole with no edges.
            holes = holes.AddHole().BuildContour();
            // A 1 x 1 square hole from local (1, 1) to (2, 2), with its centre at (1.5, 1.5).
            holes = holes.AddHole().AddLine().StartPoint(1, 1).EndPoint(2, 1).BuildEdge()
                .AddLine().StartPoint(2, 1).EndPoint(2, 2).BuildEdge()
                .AddLine().StartPoint(2, 2).EndPoint(1, 2).BuildEdge()
                .AddLine().StartPoint(1, 2).EndPoint(1, 1).BuildEdge().BuildContour();
            holes.BuildGeometry().BuildSlab();
            fluent.Save(file);

            // The expected centre is area-weighted: local x (12 * 2 - 1 * 1.5) / 11 = 22.5 / 11
            // and local y (12 * 1.5 - 1 * 1.5) / 11 = 1.5, which the placement (2, 0, 0) with
            // local x along global y puts at (2, 22.5 / 11, 1.5).
            Slab_part_type part = Database.Load(file).Entities.Slab.Single().Slab_part.Single();

            // The empty hole is dropped; the outline and the real hole stay.
            Assert.Equal(2, part.Contour.Count);
            // Local x was given as (0, 2, 0) and is saved with unit length.
            AssertPoint(0, 1, 0, part.Local_x);
            // The outline's corner at local (4, 3) goes to (2, 0, 0) + 4 * (0, 1, 0) + 3 * (0, 0,
            // 1) = (2, 4, 3).
            AssertPoint(2, 4, 3, part.Contour[0].Edge[1].Point[1]);
            AssertPoint(2, 2, 2, part.Contour[1].Edge[1].Point[1]);
            // Outline 12 m2 around (2, 1.5) less the 1 m2 hole around (1.5, 1.5).
            AssertPoint(2, 22.5 / 11, 1.5, part.Local_pos);
        }

        /// <summary>
        /// Draws the closed rectangle (0, 0) to (width, height) in the shell's local coordinates as
        /// four lines in turn. The first line is built as an edge connection with an empty guid and
        /// unjoined ends; the others are plain edges. It returns what BuildContour returns, so the
        /// caller can go on with AddHole or BuildGeometry.
        /// </summary>
        private static TBuilder AddRectangle<TBuilder>(Fluent.StruXML.Geometry.Builder.Contour.IContourBuilder<TBuilder> contour, double width, double height)
        {
            contour.AddLine().StartPoint(0, 0).EndPoint(width, 0).EdgeConnectionGuid(Guid.Empty).IsStartPointJoined(false).IsEndPointJoined(false).BuildEdgeConnection()
                .AddLine().StartPoint(width, 0).EndPoint(width, height).BuildEdge()
                .AddLine().StartPoint(width, height).EndPoint(0, height).BuildEdge()
                .AddLine().StartPoint(0, height).EndPoint(0, 0).BuildEdge();
            return contour.BuildContour();
        }

        /// <summary>
        /// Compares to nine decimal places, so computed values such as 22.5 / 11 pass despite
        /// floating-point rounding.
        /// </summary>
        private static void AssertPoint(double x, double y, double z, Point_type_3d point)
        {
            Assert.Equal(x, point.X, 9);
            Assert.Equal(y, point.Y, 9);
            Assert.Equal(z, point.Z, 9);
        }
    }
}
