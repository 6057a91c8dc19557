/*
 * Checks that struxml models survive a write and read round trip through Database.Save and
 * Database.Load. The first test builds a model in memory with Model(), saves it, loads it and
 * saves it again. It then requires both files to have equal text and checks that choice-typed
 * items, enums, optional flags and cross references came back with the right types and values. The
 * other tests load hand-written XML: one checks that a solid's facet edges are kept on re-saving,
 * the other that a slab without names shows as empty text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PribeDex.Interop.StruXml.Data;
using Xunit;

namespace PrefabPrint.Tests
{
    public class StruXmlTests
    {
        [Fact]
        public void ASavedModelLoadsBackTheSame()
        {
            // Two separate paths are needed so the second save cannot overwrite the file it is
            // compared against.
            string first = AppKernel.NewPath(".struxml");
            string second = AppKernel.NewPath(".struxml");

            // The second file is written from what was read, not from the in-memory model, so any
            // field dropped by Load goes missing from it and the text comparison below fails.
            Model().Save(first);
            Database loaded = Database.Load(first);
            loaded.Save(second);

            // Equal text means every element and attribute written the first time was read back
            // and written again in the same order and form.
            Assert.Equal(File.ReadAllText(first), File.ReadAllText(second));
            // Edge[1] is the arc built in Model(), the only edge that carries an edge connection.
            Edge_type wallEdge = loaded.Entities.Slab[0].Slab_part[0].Contour[0].Edge[1];
            Assert.Equal(Edgetype.ARC, wallEdge.Type);
            // ItemsElementName says which element each Items entry was read from, index for index,
            // so this shows the reference kept its Predefined_rigidity choice.
            Assert.Equal(ItemsChoiceType.Predefined_rigidity, wallEdge.Edge_connection.ItemsElementName[0]);
            // "lib" is the Guid of the Line_connection_types entry named Hinge, so the edge
            // connection still points at that library item after loading.
            Assert.Equal("lib", ((Reference_type)wallEdge.Edge_connection.Items[0]).Guid);
            Assert.Equal(Ver_align.top, loaded.Entities.Slab[0].Slab_part[0].Alignment);
            // Point[1] of the bar curve was built as (0, 0, 4), so its Z is 4; the cast also
            // checks that Items[0] came back as a Bar_part_type.
            Assert.Equal(4, ((Bar_part_type)loaded.Entities.Bar[0].Items[0]).Curve.Point[1].Z);
            // Compression was built with the Plastic choice while Tension uses fixed_neg_capacity,
            // so the two sides must keep their own choice names.
            Assert.Equal(ItemChoiceType.Plastic, loaded.Entities.Bar[0].Truss_behaviour.Compression.ItemElementName);
            var directed = (Support_rigidity_data_typeDirected)loaded.Entities.Supports.Line_support[0].Item;
            // Both names must come back in the same order as built, since Items is read in step
            // with this array.
            Assert.Equal(new[] { ItemsChoiceType4.Spring_stiff, ItemsChoiceType4.Spring_slip_line }, directed.ItemsElementName);
            Assert.Equal(3, ((Plasticity_type)directed.Items[1]).Neg);
            // The Plasticity_type was built with only Neg = 3, so Pos must stay marked as not
            // specified rather than being read back as a set zero.
            Assert.False(((Plasticity_type)directed.Items[1]).PosSpecified);
            var group = (Support_rigidity_data_typeGroup)loaded.Entities.Supports.Point_support[0].Item;
            Assert.Equal(1e5, ((Rigidity_data_type2)group.Items[0]).Rotations.Z_pos);
            // The cast checks that the library item came back as the Rigidity_group_type3 that
            // holds Friction and Plastic_limits.
            var springs = (Rigidity_group_type3)loaded.Line_connection_types[0].Item;
            Assert.Equal(0.3, springs.Friction);
            Assert.Equal(7, springs.Plastic_limits[0].Moment_x_neg);
            // The line load edge was built with no Type, so it must read back as CATEGORY_NOT_SET
            // rather than taking another edge type.
            Assert.Equal(Edgetype.CATEGORY_NOT_SET, loaded.Entities.Loads.Line_load[0].Edge.Type);
            // Fck 30 belongs to the concrete material with Guid "concrete", which the wall part
            // names as its Complex_material.
            Assert.Equal(30, ((Material_typeConcrete)loaded.Materials.Material[0].Item).Fck);
        }

        [Fact]
        public void ASolidKeepsTheEdgesOfItsFacets()
        {
            string first = AppKernel.NewPath(".struxml");
            string second = AppKernel.NewPath(".struxml");
            // The root carries the urn:pribedex namespace, which the raw input needs so that Load
            // maps its elements to the model types.
            File.WriteAllText(first,
                "<database xmlns=\"urn:pribedex\"><geometry><solid guid=\"solid\"><facets><region><contour>" +
                "<edge type=\"line\"><point x=\"0\" y=\"0\" z=\"0\" /><point x=\"4\" y=\"0\" z=\"0\" /></edge>" +
                "<edge type=\"line\"><point x=\"4\" y=\"0\" z=\"0\" /><point x=\"0\" y=\"3\" z=\"0\" /></edge>" +
                "</contour></region></facets></solid></geometry></database>");

            Database.Load(first).Save(second);

            string saved = File.ReadAllText(second);
            Assert.Contains("<contour>", saved);
            // Splitting on "<edge " with its trailing space counts only edge start tags, so longer
            // names that begin with "edge" do not match; two tags give three pieces, and minus one
            // gives 2.
            Assert.Equal(2, saved.Split(new[] { "<edge " }, StringSplitOptions.None).Length - 1);
            // y="3" occurs only at the end point of the second edge, so finding it shows the point
            // coordinates were written back and not only the tags.
            Assert.Contains("y=\"3\"", saved);
        }

        [Fact]
        public void ASlabReadWithoutANameShowsAsEmptyText()
        {
            string file = AppKernel.NewPath(".struxml");
            // The slab and its part have Guids but no name attributes.
            File.WriteAllText(file,
                "<database xmlns=\"urn:pribedex\"><entities><slab guid=\"wall\" type=\"wall\"><slab_part guid=\"part\" /></slab></entities></database>");

            Slab_type slab = Database.Load(file).Entities.Slab[0];

            // Comparing with "" rather than null requires ToString to give empty text when no name
            // was read.
            Assert.Equal("", slab.ToString());
            Assert.Equal("", slab.Slab_part[0].ToString());
        }

        /// <summary>
        /// Builds one model covering storeys, axes, a wall, a truss bar, loads, supports, a
        /// material and a connection library. Its Guids cross-reference each other: the wall part
        /// names "concrete", the load combination and loads name "lc", and the edge connection
        /// names "lib". Each choice-typed Items array is paired with an ItemsElementName array of
        /// equal length.
        /// </summary>
        private static Database Model()
        {
            var edgeConnection = new Ec_type
            {
                Guid = "ec", Name = "EC1", Joined_start_point = true,
                Items = new object[] { new Reference_type { Guid = "lib" } },
                ItemsElementName = new[] { ItemsChoiceType.Predefined_rigidity }
            };
            var wallPart = new Slab_part_type
            {
                Guid = "part", Name = "W1.1", Complex_material = "concrete", Alignment = Ver_align.top,
                Contour = new List<Contour_type>
                {
                    new Contour_type
                    {
                        // The first edge is a straight line; the second is an arc given by radius,
                        // start and end angles from 0 to π, a normal, an x axis and one point.
                        Edge = new List<Edge_type>
                        {
                            new Edge_type { Type = Edgetype.LINE, Point = new List<Point_type_3d> { new Point_type_3d(0, 0, 0), new Point_type_3d(4, 0, 0) } },
                            new Edge_type
                            {
                                Type = Edgetype.ARC, Radius = 2, Start_angle = 0, End_angle = Math.PI,
                                Normal = new Point_type_3d(0, -1, 0), X_axis = new Point_type_3d(1, 0, 0),
                                Point = new List<Point_type_3d> { new Point_type_3d(2, 0, 0) }, Edge_connection = edgeConnection
                            }
                        }
                    }
                },
                Thickness = new List<Location_value> { new Location_value { X = 0, Y = 0, Z = 0, Val = 0.2 } }
            };
            // The bar part is stored in Bar_type.Items as a plain object, which is why the test
            // casts it back to Bar_part_type.
            var barPart = new Bar_part_type
            {
                Guid = "bar part", Complex_section = "section", Localy = new Point_type_3d(0, 1, 0),
                Curve = new Edge_type { Type = Edgetype.LINE, Point = new List<Point_type_3d> { new Point_type_3d(0, 0, 0), new Point_type_3d(0, 0, 4) } },
                Eccentricity = new Eccentricity_type { Physical = new List<Ecc_value_type> { new Ecc_value_type { Y = 0.1 }, new Ecc_value_type { Z = 0.2 } } }
            };
            // Only the compression side uses this capacity; tension holds an Empty_type under its
            // own choice.
            var capacity = new Truss_capacity_type { Limit_force = new List<Truss_limit_type> { new Truss_limit_type { Value = 100 } } };

            return new Database
            {
                Guid = "model", Source_software = "FEM-Design 22.00.001", Struxml_version = "01.00.000", Country = Eurocodetype.DK,
                Entities = new DatabaseEntities
                {
                    Storeys = new List<Storey_type> { new Storey_type { Guid = "storey", Name = "Level 1", Origo = new Point_type_3d(0, 0, 3), Direction = new Point_type_2d(1, 0), Dimension_x = 10, Dimension_y = 8 } },
                    Axes = new List<Axis_type> { new Axis_type { Guid = "axis", Id = 1, Id_is_letter = true, Prefix = "", Start_point = new Point_type_2d(0, 0), End_point = new Point_type_2d(10, 0) } },
                    Slab = new List<Slab_type> { new Slab_type { Guid = "wall", Name = "W1", Type = Slabtype.Wall, Slab_part = new List<Slab_part_type> { wallPart } } },
                    Bar = new List<Bar_type>
                    {
                        new Bar_type
                        {
                            Guid = "bar", Name = "C1", Type = Beamtype.Truss, Maxforce = 50, Items = new List<object> { barPart },
                            Truss_behaviour = new Simple_truss_chr_type
                            {
                                Compression = new Simple_truss_behaviour_type { Item = capacity, ItemElementName = ItemChoiceType.Plastic },
                                Tension = new Simple_truss_behaviour_type { Item = new Empty_type(), ItemElementName = ItemChoiceType.fixed_neg_capacity }
                            }
                        }
                    },
                    Loads = new DatabaseEntitiesLoads
                    {
                        Load_case = new List<Load_case_type> { new Load_case_type { Guid = "lc", Name = "Dead", Type = Loadcasetype_type.Dead_load, Duration_class = Loadcasedurationtype.Permanent } },
                        Load_combination = new List<Load_combination_type>
                        {
                            new Load_combination_type { Guid = "comb", Name = "ULS", Type = Loadcombtype.Fundamental_ULS, Load_case = new List<Load_combination_typeLoad_case> { new Load_combination_typeLoad_case { Guid = "lc", Gamma = 1.35 } } }
                        },
                        Point_load = new List<Point_load_type> { new Point_load_type { Guid = "pl", Load_case = "lc", Load_type = Force_load_type.Force, Direction = new Point_type_3d(0, 0, -1), Load = new Location_value { X = 1, Y = 2, Z = 3, Val = 10 } } },
                        Line_load = new List<Line_load_type>
                        {
                            new Line_load_type
                            {
                                // Edge is left without a Type on purpose, which the
                                // CATEGORY_NOT_SET check in the first test depends on.
                                Guid = "ll", Load_case = "lc", Load_type = Force_load_type.Moment, Direction = new Point_type_3d(0, 0, -1),
                                Edge = new Edge_type { Point = new List<Point_type_3d> { new Point_type_3d(0, 0, 3), new Point_type_3d(4, 0, 3) } },
                                Load = new List<Location_value> { new Location_value { Z = 3, Val = 5 }, new Location_value { X = 4, Z = 3, Val = 6 } }
                            }
                        }
                    },
                    Supports = new DatabaseEntitiesSupports
                    {
                        Point_support = new List<Point_support_type>
                        {
                            new Point_support_type
                            {
                                // The group support has one Rigidity entry with values on three
                                // separate sub-objects, including the Z_pos rotation of 1e5 that
                                // the test reads.
                                Guid = "ps", Name = "S1", Position = new Point_type_3d(4, 0, 0),
                                Item = new Support_rigidity_data_typeGroup
                                {
                                    Local_x = new Point_type_3d(1, 0, 0), Local_y = new Point_type_3d(0, 1, 0), Detach = Detach_type.fixed_z,
                                    Items = new object[] { new Rigidity_data_type2 { Motions = new Stiffness_type { X_neg = 1e7 }, Rotations = new Stiffness_type { Z_pos = 1e5 }, Plastic_limit_forces = new Plasticity_type_3d { X_pos = 20 } } },
                                    ItemsElementName = new[] { ItemsChoiceType5.Rigidity }
                                }
                            }
                        },
                        Line_support = new List<Line_support_type>
                        {
                            new Line_support_type
                            {
                                // The directed support lists a spring stiffness and then a
                                // slip-line plasticity, in the order the first test checks.
                                Guid = "ls", Name = "L1", Edge = new Edge_type { Type = Edgetype.LINE, Point = new List<Point_type_3d> { new Point_type_3d(0, 0, 0), new Point_type_3d(4, 0, 0) }, Normal = new Point_type_3d(0, 0, 1) },
                                Item = new Support_rigidity_data_typeDirected
                                {
                                    Direction = new Point_type_3d(0, 0, 1),
                                    Items = new object[] { new Stiff_base_type { Neg = 1e6, Pos = 1e6 }, new Plasticity_type { Neg = 3 } },
                                    ItemsElementName = new[] { ItemsChoiceType4.Spring_stiff, ItemsChoiceType4.Spring_slip_line }
                                }
                            }
                        }
                    }
                },
                Materials = new DatabaseMaterials { Material = new List<Material_type> { new Material_type { Guid = "concrete", Name = "C30/37", Item = new Material_typeConcrete { Fck = 30, Mass = 2.5 } } } },
                Line_connection_types = new List<Rigidity_datalib_type3>
                {
                    new Rigidity_datalib_type3
                    {
                        // This Guid is the one the wall's edge connection refers to.
                        Guid = "lib", Name = "Hinge",
                        Item = new Rigidity_group_type3
                        {
                            Friction = 0.3,
                            Springs = new List<Stiffness_record> { new Stiffness_record { Kx_neg = 1e4, Cz_pos = 2e4 } },
                            Plastic_limits = new List<Plasticity3d_record> { new Plasticity3d_record { Force_x_pos = 8, Moment_x_neg = 7 } }
                        }
                    }
                },
                End = new Empty_type()
            };
        }
    }
}
