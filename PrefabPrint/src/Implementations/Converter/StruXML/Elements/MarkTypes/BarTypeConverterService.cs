/*
 * Converts StruXML bar and virtual bar records into bar marks and fictitious bar marks. For a real
 * bar, Convert takes the bar's first item as its part and resolves start and end section GUIDs
 * through SectionType. It then builds a BarMark with physical alignment taken from the
 * eccentricity, and fills compression and tension plastic limits when the bar is a truss. Section
 * lookup tries the StruXML database's complex sections before the caller's section list and the
 * database's complex composites. GetEdge and GetTransformationMatrix read the bar curve or the
 * virtual bar edge. The first and last points of that curve or edge give the bar axis, which is
 * combined with the local y vector into a 3x3 matrix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Converter.StruXML;
using Domain.Converter.StruXML.Elements.MarkTypes;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Models.Dimension.Mark.Fictitious;
using DataStructureDimension.Enums;
using Domain.Models.Dimension.SectionMaterial;
using PrefabPrint.Converters.Section;
using PribeDex.Interop.StruXml.Data;
using StruXMLDefaultPropertyConversion=PrefabPrint.Implementations.Converter.StruXML.DefaultPropertyConverter.StruXMLGeometryConverter;
using Matrix3X3 = Common.Math.Matrix3X3;
using Point2D = Common.Geometry.Point2D;
using Point3D = Common.Geometry.Point3D;
using TrussPlasticLimitDto = Domain.DataTransferObject.Stiffness.TrussPlasticLimitDto;


namespace PrefabPrint.Implementations.Converter.StruXML.Elements.MarkTypes
{
    public class BarTypeConverterService : MarkConverterService<IBarMark>, IBarTypeConverterService
    {
        /// <summary>
        /// Supplies the complex sections searched on every SectionType call that has a GUID, and
        /// the complex composites searched when nothing else matches.
        /// </summary>
        private readonly IDatabaseStruXML databaseStruXML;
        /// <summary>
        /// Turns StruXML points into Point3D values for the axis direction in
        /// GetTransformationMatrix.
        /// </summary>
        private readonly StruXMLDefaultPropertyConversion struXMLGeometryConverter;


        public BarTypeConverterService(IDatabaseStruXML databaseStruXML,
            StruXMLDefaultPropertyConversion struXMLGeometryConverter)
        {
            this.databaseStruXML = databaseStruXML;
            this.struXMLGeometryConverter = struXMLGeometryConverter;
        }

        public IBarMark Convert(Bar_type bar, IElement element, IEdge edge, IEnumerable<ISectionMaterial> sections)
        {
            var barPartType = GetBarPartType(bar);
            // The section GUID is tried first. When SectionType returns null (no GUID, no match,
            // or a complex section that does not list exactly two sections), the composite GUID is
            // tried instead.
            var barSections = SectionType(barPartType.Complex_section, sections) ??
                              SectionType(barPartType.Complex_composite, sections);

            // CreateElementMarkBars reads entries 0 and 1 of barSections as the start and end
            // section, so the lookup above has to yield a list of at least two GUIDs.
            var barMark = CreateElementMarkBars(element.MarkGuid, element.Name, bar.Type, barPartType.Complex_material,
                barSections, edge,barPartType.Eccentricity);

            // Only truss bars receive plastic limits; beams, columns and unknown types skip this
            // step.
            if (barMark.Type == ElementType.Truss)
                PlasticLimitConverter(bar, barMark);
            return barMark;
        }

        public IFictitiousBarMark Convert(Virtual_bar_type bar, IElement element,
            IEdge edge)
        {
            // Virtual bars carry stiffness values directly instead of sections, and AE, I1E, I2E
            // and ItG are copied as read, with no unit conversion.
            var fictitiousShellMark = NewMark<FictitiousBarMark>(ElementType.FictitiousBar, element.MarkGuid,
                element.Name);

            fictitiousShellMark.Edge = edge;
            fictitiousShellMark.NormalStiffness = bar.AE;
            fictitiousShellMark.FirstAxisBendingStiffness = bar.I1E;
            fictitiousShellMark.SecondAxisBendingStiffness = bar.I2E;
            fictitiousShellMark.RotationStiffness = bar.ItG;

            return fictitiousShellMark;
        }

        private Bar_part_type GetBarPartType(Bar_type bar)
        {
            // Items is expected to be a List<object> whose first element is the bar part. An empty
            // list makes First throw, and any other runtime type makes a cast throw.
            return (Bar_part_type)((List<object>)bar.Items).First();
        }

        public Edge_type GetEdge(Bar_type bar)
        {
            return GetBarPartType(bar).Curve;
        }

        public Edge_type GetEdge(Virtual_bar_type bar)
        {
            return bar.Edge;
        }

        public Matrix3X3 GetTransformationMatrix(Bar_type bar)
        {
            var barMember = GetBarPartType(bar);
            var edgeMember = GetEdge(bar);

            // Only the first and last curve points define the axis, so any points between them are
            // ignored; the bar part's local y vector is the second matrix input.
            var rotations = new Point3D(barMember.Localy.X, barMember.Localy.Y, barMember.Localy.Z);
            var direction = new Point3D(struXMLGeometryConverter.Point3D(edgeMember.Point.First()),
                            struXMLGeometryConverter.Point3D(edgeMember.Point.Last()));
            var barAxisUnitVector = direction.ConvertToUnitVector();

            var matrix3X3 = new Matrix3X3(barAxisUnitVector, rotations);
            return matrix3X3;
        }

        public Matrix3X3 GetTransformationMatrix(Virtual_bar_type bar)
        {
            var edgeMember = GetEdge(bar);

            // Same construction as for real bars, except that the local y vector sits on the
            // virtual bar itself rather than on a bar part.
            var rotations = new Point3D(bar.Localy.X, bar.Localy.Y, bar.Localy.Z);
            var direction = new Point3D(struXMLGeometryConverter.Point3D(edgeMember.Point.First()),
                            struXMLGeometryConverter.Point3D(edgeMember.Point.Last()));
            var barAxisUnitVector = direction.ConvertToUnitVector();

            var matrix3X3 = new Matrix3X3(barAxisUnitVector, rotations);
            return matrix3X3;
        }

        /// <summary>
        /// Turns one eccentricity entry into a (Y, Z) offset pair; a null entry gives a
        /// parameterless Point2D.
        /// </summary>
        private Point2D PhysicalAlignEdges(Ecc_value_type eccentricity)
        {
            if (eccentricity == null)
                return new Point2D();

            return new Point2D(eccentricity.Y, eccentricity.Z);
        }

        private IBarMark CreateElementMarkBars(Guid guid, string name, Beamtype beamType, string materialGuid,
            List<Guid> barSections, IEdge edge, Eccentricity_type eccentricity)
        {
            var barMark = NewMark<BarMark>(BeamTypeConverter(beamType), guid, name);

            // The two alignment entries come from Physical[0] and Physical[1]. With no
            // eccentricity at all, both become the parameterless Point2D.
            barMark.PhysicalAlignment = new List<Point2D>()
            {
                PhysicalAlignEdges(eccentricity?.Physical[0]),
                PhysicalAlignEdges(eccentricity?.Physical[1])
            };
            
            barMark.Edge = edge;
            barMark.StartSection = barSections[0];
            barMark.EndSection = barSections[1];

            return barMark;
        }


        /// <summary>
        /// Resolves a section GUID string to a list of section GUIDs. The first choice is a complex
        /// section from the database, accepted only with exactly two sections. Next is a Delta beam
        /// name, then the caller's section materials (one GUID used for both ends), then complex
        /// composites (all their section GUIDs, with no count check). Null input or no match gives
        /// null.
        /// </summary>
        private List<Guid> SectionType(string sectionGuid, IEnumerable<ISectionMaterial> sections)
        {
            if (sectionGuid == null) return null;
            var barSections = new List<Guid>();

            var complexSection =
                GetComplexSectionType(sectionGuid, databaseStruXML.GetComplexSections());

            if (complexSection == null)
            {
                // Strings shorter than ten characters are tried as a DeltaBeamTypes name with
                // hyphens removed, so "X-Y" is parsed as "XY". A parsed value other than None is
                // replaced by that Delta beam's GUID before the section search.
                if (sectionGuid.Length < 10)
                {
                    Enum.TryParse(sectionGuid.Replace("-", ""), out DeltaBeamTypes beamType);
                    if (beamType != DeltaBeamTypes.None)
                        sectionGuid = new DeltaBeam(beamType).GetGuid().ToString();
                }

                // The comparison is against Guid.ToString(), which yields lowercase hyphenated
                // digits, so the incoming string must be in exactly that form to match.
                var sectionMaterial = sections.FirstOrDefault(x => x.CombinedSectionMaterialGuid.ToString() == sectionGuid);

                if (sectionMaterial != null)
                {
                    var section = sectionMaterial.CombinedSectionMaterialGuid;
                    // The same GUID is added twice so that the start and end sections of the bar
                    // are identical.
                    barSections.Add(section);
                    barSections.Add(section);
                    return barSections;
                }

                var complexComposite = databaseStruXML.GetComplexComposites()
                    .FirstOrDefault(x => x.Guid == sectionGuid);

                if (complexComposite != null)
                {
                    foreach (var section in complexComposite.Composite_section)
                    {
                        barSections.Add(new Guid(section.Guid));
                    }

                    return barSections;
                }
            }


            if (complexSection != null)
            {
                foreach (var section in complexSection.Section)
                {
                    barSections.Add(new Guid(section.Guid));
                }
            }

            // A complex section must list exactly two sections, for start and end; one or three
            // give null. Reaching here with no complex section also gives null, because the list
            // is still empty.
            return barSections.Count == 2 ? barSections : null;
        }

        /// <summary>
        /// Any Beamtype other than Truss, Beam or Column maps to ElementType.Unknown.
        /// </summary>
        public ElementType BeamTypeConverter(Beamtype beamType)
        {
            switch (beamType)
            {
                case Beamtype.Truss:
                    return ElementType.Truss;
                case Beamtype.Beam:
                    return ElementType.Beam;
                case Beamtype.Column:
                    return ElementType.Column;
            }

            return ElementType.Unknown;
        }

        private Complex_section_type GetComplexSectionType(string sectionGuid,
            IEnumerable<Complex_section_type> complexSections)
        {
            return complexSections.FirstOrDefault(x => x.Guid == sectionGuid);
        }
        
        
        /// <summary>
        /// Sets limits in a fixed order. A specified Maxforce or Tension first sets a flat
        /// single-force list. A truss behaviour other than fixed_neg_capacity then overrides that
        /// from its limit table. A limit still empty at the end becomes a flat list at
        /// double.MaxValue. Example: Maxforce 100 with fixed_neg_capacity compression gives Unknown
        /// 0 followed by six entries of 100.
        /// </summary>
        private static void PlasticLimitConverter(Bar_type bar, IBarMark barMark)
        {
            if (bar.MaxforceSpecified)
                barMark.CompressionLimit = PlasticLimitSingleForceConvert(bar.Maxforce);

            if (bar.TensionSpecified)
                barMark.TensionLimit = PlasticLimitSingleForceConvert(bar.Tension);

            // Any other item choice is cast to Truss_capacity_type. An empty Limit_force list
            // yields an empty result, which the checks below replace with double.MaxValue.
            if (bar.Truss_behaviour.Compression.ItemElementName != ItemChoiceType.fixed_neg_capacity)
            {
                var compressionCapacity = (Truss_capacity_type)bar.Truss_behaviour.Compression.Item;
                var compressionLimit = compressionCapacity.Limit_force;
                barMark.CompressionLimit = Convert(compressionLimit);
            }

            if (bar.Truss_behaviour.Tension.ItemElementName != ItemChoiceType.fixed_neg_capacity)
            {
                var tensionCapacity = (Truss_capacity_type)bar.Truss_behaviour.Tension.Item;
                var tensionLimit = tensionCapacity.Limit_force;
                barMark.TensionLimit = Convert(tensionLimit);
            }

            if (!barMark.CompressionLimit.Any())
                barMark.CompressionLimit = PlasticLimitSingleForceConvert(double.MaxValue);

            if (!barMark.TensionLimit.Any())
                barMark.TensionLimit = PlasticLimitSingleForceConvert(double.MaxValue);
        }

        /// <summary>
        /// Builds seven entries in a fixed order: Unknown at 0, three Ultimate, one QuasiPermanent
        /// and two Accident, every entry after the first set to maxForce. These are the same
        /// positions and combination types that the table-based Convert produces.
        /// </summary>
        private static IEnumerable<ITrussPlasticLimit> PlasticLimitSingleForceConvert(double maxForce)
        {
            var trussPlasticBounds = new List<ITrussPlasticLimit>()
            {
                new TrussPlasticLimit
                {
                    LoadCombinationType = LoadCombinationType.Unknown,
                    PlasticLimit = 0
                },
                new TrussPlasticLimit
                {
                    LoadCombinationType = LoadCombinationType.Ultimate,
                    PlasticLimit = maxForce
                },
                new TrussPlasticLimit
                {
                    LoadCombinationType = LoadCombinationType.Ultimate,
                    PlasticLimit = maxForce
                },
                new TrussPlasticLimit
                {
                    LoadCombinationType = LoadCombinationType.Ultimate,
                    PlasticLimit = maxForce
                },
                new TrussPlasticLimit
                {
                    LoadCombinationType = LoadCombinationType.QuasiPermanent,
                    PlasticLimit = maxForce
                },
                new TrussPlasticLimit
                {
                    LoadCombinationType = LoadCombinationType.Accident,
                    PlasticLimit = maxForce
                },
                new TrussPlasticLimit
                {
                    LoadCombinationType = LoadCombinationType.Accident,
                    PlasticLimit = maxForce
                },
            };
            return trussPlasticBounds;
        }


        /// <summary>
        /// Reduces a StruXML limit table to the same seven-entry layout as
        /// PlasticLimitSingleForceConvert. A non-empty table must hold at least nine entries, since
        /// index 8 is read; entries 2 and 6 are not used. Example: values 50, 30, x, 20, 40, 35, x,
        /// 25, 60 give Ultimate min(50, 40, 60) = 40, QuasiPermanent and the first Accident min(30,
        /// 35) = 30, and the second Accident min(20, 25) = 20.
        /// </summary>
        private static IEnumerable<ITrussPlasticLimit> Convert(IList<Truss_limit_type> limits)
        {
            var trussPlasticBounds = new List<ITrussPlasticLimit>();
            // An empty table returns an empty list, so PlasticLimitConverter falls back to
            // double.MaxValue.
            if (!limits.Any())
                return trussPlasticBounds;
            trussPlasticBounds.Add(new TrussPlasticLimit
            {
                LoadCombinationType = LoadCombinationType.Unknown,
                PlasticLimit = 0
            });

            trussPlasticBounds.Add(new TrussPlasticLimit
            {
                LoadCombinationType = LoadCombinationType.Ultimate,
                PlasticLimit = Math.Min(Math.Min(limits[0].Value, limits[4].Value), limits[8].Value)
            });

            trussPlasticBounds.Add(new TrussPlasticLimit
            {
                LoadCombinationType = LoadCombinationType.Ultimate,
                PlasticLimit = Math.Min(Math.Min(limits[0].Value, limits[4].Value), limits[8].Value)
            });

            trussPlasticBounds.Add(new TrussPlasticLimit
            {
                LoadCombinationType = LoadCombinationType.Ultimate,
                PlasticLimit = Math.Min(Math.Min(limits[0].Value, limits[4].Value), limits[8].Value)
            });

            trussPlasticBounds.Add(new TrussPlasticLimit
            {
                LoadCombinationType = LoadCombinationType.QuasiPermanent,
                PlasticLimit = Math.Min(limits[1].Value, limits[5].Value)
            });

            trussPlasticBounds.Add(new TrussPlasticLimit
            {
                LoadCombinationType = LoadCombinationType.Accident,
                PlasticLimit = Math.Min(limits[1].Value, limits[5].Value)
            });

            trussPlasticBounds.Add(new TrussPlasticLimit
            {
                LoadCombinationType = LoadCombinationType.Accident,
                PlasticLimit = Math.Min(limits[3].Value, limits[7].Value)
            });
            return trussPlasticBounds;
        }
    }
}
