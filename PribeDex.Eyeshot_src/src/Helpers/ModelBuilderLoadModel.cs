/*
 * Builds one ModelBuilderData for display from the unit-of-work repositories and the joined
 * element service. LoadModel first fills floors, materials and grid lines, then runs the Create
 * methods in a fixed order. Those methods share two fields: result, which they search and extend,
 * and id, a running instance number. Elements that share a mark reuse one geometry, found by mark
 * guid, and each element only adds an instance with the next id. The material names given to
 * geometries are keys in the Materials dictionary that LoadMaterials builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Section;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Storey;
using PribeDex.Eyeshot_src.ModelBuilderData;
using Domain.Models.Dimension.Mark.Slabs;
using Color = System.Drawing.Color;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension;

namespace PribeDex.Eyeshot_src.Helpers
{
    public class ModelBuilderLoadModel
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IUnitOfWork unitOfWork;
        private readonly CreateWallAndPlatesHelper createWallAndPlatesHelper;
        private readonly CreateBeamHelper createBeamHelper;

        /// <summary>
        /// This instance counter is shared by every Create method. LoadModel resets it to 1, and
        /// each element takes the current value before it is incremented, so ids run across bars,
        /// covers, shells, panels, plates and walls in creation order.
        /// </summary>
        private int id;
        /// <summary>
        /// Assigned at the start of LoadModel. The Create methods read and add to its Beams, Slabs
        /// and Walls, so they must run only after it is set.
        /// </summary>
        private ModelBuilderData.ModelBuilderData result;

        public ModelBuilderLoadModel(IElementJoinedMarkService elementJoinedMarkService, IUnitOfWork unitOfWork,
            CreateWallAndPlatesHelper createWallAndPlatesHelper, CreateBeamHelper createBeamHelper)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.unitOfWork = unitOfWork;
            this.createWallAndPlatesHelper = createWallAndPlatesHelper;
            this.createBeamHelper = createBeamHelper;
        }

        public ModelBuilderData.ModelBuilderData LoadModel()
        {
            result = new ModelBuilderData.ModelBuilderData
            {
                Floors = LoadStoreys(),
                Materials = LoadMaterials(),
                GridLines = LoadGridLines(),
            };

            // The counter restarts on every LoadModel call, so a second load numbers instances
            // from 1 again.
            id = 1;
            // The order of these calls decides which element gets which id. For example, if there
            // are three physical bars, the first fictitious bar gets id 4.
            CreateBars();
            CreateFictitiousBars();
            CreateCovers();
            CreateFictitiousShells();

            // Create slabs
            CreateProfiledPlates();
            CreatePlates();
            CreateWalls();

            result.Test();

            return result;
        }

        private List<Floor> LoadStoreys()
        {
            // Every storey becomes a floor of building "1", and its height is scaled by 1000, so a
            // height of 3.2 becomes an elevation of 3200.
            return unitOfWork.StoreyRepository.GetAll()
                .Select(storey => new Floor
                {
                    Building = "1",
                    FloorId = storey.Name,
                    FloorElevation = storey.Height * 1000
                })
                .ToList();
        }

        private Dictionary<string, MaterialViewPort> LoadMaterials()
        {
            var result = new Dictionary<string, MaterialViewPort>();

            foreach (var material in unitOfWork.MaterialRepository.GetAll())
            {
                var exists = false;
                // Material names act as dictionary keys. When two repository materials share a
                // name, the first one wins and later ones are skipped.
                foreach (var m in result.Where(m => m.Key == material.Name))
                {
                    exists = true;
                }

                if (exists) continue;
                // The display colour comes only from the material type, not from the individual
                // material.
                var mediaColor = MaterialRgb(material.MaterialType);
                var viewPort = new MaterialViewPort
                {
                    Guid = material.Guid,
                    Name = material.Name,
                    MaterialType = material.MaterialType,
                    R = mediaColor.R,
                    G = mediaColor.G,
                    B = mediaColor.B
                };

                result.Add(viewPort.Name, viewPort);
            }

            // These two fixed entries are the keys that MaterialStringColor returns for covers and
            // fictitious elements. Dictionary.Add throws if a repository material already uses
            // either name. Cover is given A = 100, while FictitiousColor is given A = 255.
            result.Add("Cover", new MaterialViewPort()
            {
                Guid = new Guid("aaaaaaaa-aaaa-aaaa-aaaa-aaaaaaaaaaaa"),
                Name = "Cover",
                MaterialType = MaterialType.Unknown,
                A = 100,
                R = 0,
                G = 55,
                B = 97
            });

            result.Add("FictitiousColor", new MaterialViewPort()
            {
                Guid = new Guid("bbbbbbbb-bbbb-bbbb-bbbb-bbbbbbbbbbbb"),
                Name = "FictitiousColor",
                MaterialType = MaterialType.Unknown,
                A = 255,
                R = 255,
                G = 0,
                B = 0
            });

            return result;
        }

        /// <summary>
        /// The material type picks a display colour, and unknown types fall back to the colour used
        /// for Unknown.
        /// </summary>
        private static Color MaterialRgb(MaterialType type)
        {
            switch (type)
            {
                case MaterialType.Concrete:
                    return Color.FromArgb(byte.Parse("154"), byte.Parse("154"), byte.Parse("154"));
                case MaterialType.Steel:
                    return Color.FromArgb(byte.Parse("155"), byte.Parse("187"), byte.Parse("242"));
                case MaterialType.Timber:
                    return Color.FromArgb(byte.Parse("223"), byte.Parse("187"), byte.Parse("59"));
                case MaterialType.Unknown:
                default:
                    return Color.FromArgb(byte.Parse("215"), byte.Parse("215"), byte.Parse("211"));
            }
        }

        private List<ModelGridLine> LoadGridLines()
        {
            var gridLines = new List<ModelGridLine>();

            foreach (var gridLine in unitOfWork.GridLineRepository.GetAll())
            {
                // The direction angle from start to end, in radians, is taken with Atan2, so all
                // four quadrants are handled.
                var rotation = Math.Atan2(gridLine.EndPoint.Y - gridLine.StartPoint.Y, gridLine.EndPoint.X - gridLine.StartPoint.X);

                // The line is lengthened by 1000 and its origin is moved back 1000 along its
                // direction, so it sticks out only before the start point. Example: start (0,0)
                // and end (5,0) give rotation 0, length 6000 and origin (-1000,0), so the line
                // ends at 5000.
                var modelGridLine = new ModelGridLine
                {
                    Name = gridLine.GetGridLineName(),
                    Length = new Point2D(gridLine.StartPoint, gridLine.EndPoint).GetLength() * 1000 + 1000,
                    Rotation = rotation,
                    OriginX = gridLine.StartPoint.X * 1000 - 1000 * Math.Cos(rotation),
                    OriginY = gridLine.StartPoint.Y * 1000 - 1000 * Math.Sin(rotation)
                };

                gridLines.Add(modelGridLine);
            }

            return gridLines;
        }
        
        private void CreateBars()
        {
            foreach (var element in elementJoinedMarkService.GetPhysicalBarElements())
            {
                // A bar is drawn as one beam geometry per section part of its start section. The
                // part's index becomes partId.
                var sectionParts = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(element.Mark.StartSection).ToList();
                var points = new List<Point2D>();
                foreach (var position in sectionParts)
                {
                    var boundingBox = unitOfWork.SectionRepository.Get(position).Geometry.GetBoundingBox2D();
                    points.Add(boundingBox.MinimumPoint);
                    points.Add(boundingBox.MaximumPoint);
                }

                var partId = 0;
                foreach (var guid in sectionParts)
                {
                    var geometry = new BeamGeometry();
                    var exists = false;

                    // Reuse needs a geometry with the same mark guid whose ElementMark is the mark
                    // guid followed by "_" and the part index. If several match, the last one is
                    // used.
                    foreach (var beamGeometry in result.Beams.Where(beamGeometry => beamGeometry.ElementMarkGuid == element.Element.MarkGuid && beamGeometry.ElementMark == $"{element.Element.MarkGuid}_{partId}"))
                    {
                        geometry = beamGeometry;
                        exists = true;
                    }

                    var section = unitOfWork.SectionRepository.Get(guid);
                    if (!exists)
                    {
                        // The part's material is looked up among the start section's section
                        // materials by section guid. First throws if that part has no entry.
                        var materialGuid = unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(element.Mark.StartSection).Where(x => x.SectionGuid == guid).First(x => x.SectionGuid == guid).MaterialGuid;
                        var material = unitOfWork.MaterialRepository.Get(materialGuid);
                        createBeamHelper.CreateNewSectionGeometry(geometry, section, element.Mark, material.Name,
                            partId);
                        // The vertical angles are zeroed after the helper call, so they override
                        // whatever CreateNewSectionGeometry set.
                        geometry.VerticalAngleLeft = 0;
                        geometry.VerticalAngleRight = 0;
                        result.Beams.Add(geometry);
                    }

                    // Every part of one element gets an instance with the same id, because id
                    // advances only once per element. For example, a two-part bar takes ids 5 and
                    // 5, and the next element takes 6.
                    var instance = createBeamHelper.CreateNewBeamElementTransformation(element, id, section);
                    geometry.Instances.Add(instance);
                    partId++;
                }

                id++;
            }
        }

        private void CreateFictitiousBars()
        {
            foreach (var element in elementJoinedMarkService.GetFictitiousBarElements())
            {
                // Fictitious bars have a single part, so partId stays 0. Geometry reuse matches on
                // mark guid alone.
                var geometry = new BeamGeometry();
                var exists = false;

                foreach (var beamGeometry in result.Beams.Where(beamGeometry =>
                    beamGeometry.ElementMarkGuid == element.Element.MarkGuid))
                {
                    geometry = beamGeometry;
                    exists = true;
                }

                var partId = 0;
                // The section is built from the mark's own properties rather than loaded from the
                // section repository, and the same section object drives both the geometry and the
                // instance.
                var section = element.Mark.ConvertPropertiesToSection();
                if (!exists)
                {
                    // The material key is FictitiousColor, given by MaterialStringColor, rather
                    // than a repository material.
                    createBeamHelper.CreateNewSectionGeometry(geometry, section, element.Mark,
                        MaterialStringColor(element), partId);
                    geometry.VerticalAngleLeft = 0;
                    geometry.VerticalAngleRight = 0;
                    result.Beams.Add(geometry);
                }

                var instance = createBeamHelper.CreateNewBeamElementTransformation(element, id, section);
                geometry.Instances.Add(instance);
                id++;
            }
        }

        private void CreateCovers()
        {
            foreach (var element in elementJoinedMarkService.GetCoverElements())
            {
                var geometry = new SlabGeometry();
                var exists = false;

                // The first cover with a given mark guid creates the slab geometry. Later covers
                // with that mark only add instances to it.
                foreach (var slabGeometry in result.Slabs.Where(slabGeometry =>
                    slabGeometry.ElementMarkGuid == element.Element.MarkGuid))
                {
                    geometry = slabGeometry;
                    exists = true;
                }

                if (!exists)
                {
                    // The outline list is created before the helper call, and the corner points
                    // are added after it, because they read the Width and Length that are present
                    // once the helper has run.
                    geometry.Points = new List<GeometryPoint>();
                    // Bottom 10 mm is used as the thickness for the 2d cover representation
                    createWallAndPlatesHelper.CreateNewElementGeometry(geometry, element.Mark, 0.01, MaterialStringColor(element));
                    // A rectangle in local coordinates with straight edges (bulge 0), taken in
                    // order (0,0), (0,W), (L,W), (L,0). For example, L = 6 and W = 2 give (0,0),
                    // (0,2), (6,2), (6,0).
                    geometry.Points.Add(new GeometryPoint {Bulge = 0, Edge = "", X = 0, Y = 0});
                    geometry.Points.Add(new GeometryPoint {Bulge = 0, Edge = "", X = 0, Y = geometry.Width});
                    geometry.Points.Add(new GeometryPoint {Bulge = 0, Edge = "", X = geometry.Length, Y = geometry.Width});
                    geometry.Points.Add(new GeometryPoint {Bulge = 0, Edge = "", X = geometry.Length, Y = 0});
                    result.Slabs.Add(geometry);
                }

                // Covers are placed with a zero offset, unlike panels, plates and walls, which use
                // the offset to the shell corner.
                geometry.Instances.Add(createWallAndPlatesHelper.CreateNewElementTransformation(element, id,
                    new Point3D(0, 0, 0)));
                id++;
            }
        }

        private void CreateFictitiousShells()
        {
            // Handled the same way as covers: a 0.01 thickness, a rectangular outline, a zero
            // insertion offset and the FictitiousColor material key.
            foreach (var element in elementJoinedMarkService.GetFictitiousShellElements())
            {
                var geometry = new SlabGeometry();
                var exists = false;

                foreach (var slabGeometry in result.Slabs.Where(slabGeometry =>
                    slabGeometry.ElementMarkGuid == element.Element.MarkGuid))
                {
                    geometry = slabGeometry;
                    exists = true;
                }

                if (!exists)
                {
                    geometry.Points = new List<GeometryPoint>();
                    // Bottom 10 mm is used as the thickness for the 2d shell representation
                    createWallAndPlatesHelper.CreateNewElementGeometry(geometry, element.Mark, 0.01, MaterialStringColor(element));
                    geometry.Points.Add(new GeometryPoint { Bulge = 0, Edge = "", X = 0, Y = 0 });
                    geometry.Points.Add(new GeometryPoint { Bulge = 0, Edge = "", X = 0, Y = geometry.Width });
                    geometry.Points.Add(new GeometryPoint { Bulge = 0, Edge = "", X = geometry.Length, Y = geometry.Width });
                    geometry.Points.Add(new GeometryPoint { Bulge = 0, Edge = "", X = geometry.Length, Y = 0 });
                    result.Slabs.Add(geometry);
                }

                geometry.Instances.Add(createWallAndPlatesHelper.CreateNewElementTransformation(element, id,
                    new Point3D(0, 0, 0)));
                id++;
            }
        }

        private void CreateProfiledPlates()
        {
            // Panels use the same slab path, but with the mark's own thickness and an instance
            // offset to the shell corner.
            foreach (var element in elementJoinedMarkService.GetPanelElements())
            {
                var geometry = new SlabGeometry();
                var exists = false;

                foreach (var slabGeometry in result.Slabs.Where(slabGeometry =>
                    slabGeometry.ElementMarkGuid == element.Element.MarkGuid))
                {
                    geometry = slabGeometry;
                    exists = true;
                }

                if (!exists)
                {
                    var mark = element.Mark;
                    geometry.Points = new List<GeometryPoint>();
                    createWallAndPlatesHelper.CreateNewElementGeometry(geometry, mark, mark.Thickness, MaterialStringColor(element));
                    geometry.Points.Add(new GeometryPoint { Bulge = 0, Edge = "", X = 0, Y = 0 });
                    geometry.Points.Add(new GeometryPoint { Bulge = 0, Edge = "", X = 0, Y = geometry.Width });
                    geometry.Points.Add(new GeometryPoint { Bulge = 0, Edge = "", X = geometry.Length, Y = geometry.Width });
                    geometry.Points.Add(new GeometryPoint { Bulge = 0, Edge = "", X = geometry.Length, Y = 0 });
                    result.Slabs.Add(geometry);
                }

                geometry.Instances.Add(createWallAndPlatesHelper.CreateNewElementTransformation(element, id,
                    element.Mark.GetOffsetToShellCorner()));
                id++;
            }
        }

        private void CreatePlates()
        {
            foreach (var element in elementJoinedMarkService.GetPlateElements())
            {
                var geometry = new SlabGeometry();
                var exists = false;

                // Plates look up existing slabs by the mark's own Guid, while the other slab kinds
                // compare against the element's MarkGuid.
                foreach (var slabGeometry in result.Slabs.Where(slabGeometry =>
                    slabGeometry.ElementMarkGuid == element.Mark.Guid))
                {
                    geometry = slabGeometry;
                    exists = true;
                }

                if (!exists)
                {
                    var mark = element.Mark;
                    geometry.Points = new List<GeometryPoint>();
                    createWallAndPlatesHelper.CreateNewElementGeometry(geometry, mark, mark.Thickness,
                        MaterialStringColor(element));

                    geometry.Points.Add(new GeometryPoint { Bulge = 0, Edge = "", X = 0, Y = 0 });
                    geometry.Points.Add(new GeometryPoint { Bulge = 0, Edge = "", X = 0, Y = geometry.Width });
                    geometry.Points.Add(new GeometryPoint { Bulge = 0, Edge = "", X = geometry.Length, Y = geometry.Width });
                    geometry.Points.Add(new GeometryPoint { Bulge = 0, Edge = "", X = geometry.Length, Y = 0 });
                    result.Slabs.Add(geometry);
                }

                geometry.Instances.Add(createWallAndPlatesHelper.CreateNewElementTransformation(element, id, element.Mark.GetOffsetToShellCorner()));
                id++;
            }
        }

        private void CreateWalls()
        {
            // Walls get the mark thickness and a shell-corner offset, but no outline points,
            // unlike the slab kinds.
            foreach (var element in elementJoinedMarkService.GetWallElements())
            {
                var geometry = new WallGeometry();
                var exists = false;

                foreach (var wallGeometry in result.Walls.Where(wallGeometry =>
                    wallGeometry.ElementMarkGuid == element.Element.MarkGuid))
                {
                    geometry = wallGeometry;
                    exists = true;
                }

                if (!exists)
                {
                    var mark = element.Mark;
                    createWallAndPlatesHelper.CreateNewElementGeometry(geometry, mark, mark.Thickness,
                        MaterialStringColor(element));
                    result.Walls.Add(geometry);
                }

                geometry.Instances.Add(createWallAndPlatesHelper.CreateNewElementTransformation(element, id,
                    element.Mark.GetOffsetToShellCorner()));
                id++;
            }
        }

        /// <summary>
        /// Returns a key that exists in the Materials dictionary from LoadMaterials. Covers map to
        /// "Cover", fictitious bars and shells map to "FictitiousColor", and every other element
        /// uses its material's name.
        /// </summary>
        private string MaterialStringColor(IElementDefinition<IElementMark> element)
        {
            if (element.Mark.Type == ElementType.Cover)
            {
                return "Cover";
            }
            else if (element.Mark.Type == ElementType.FictitiousBar || element.Mark.Type == ElementType.FictitiousShell)
            {
                return "FictitiousColor";
            }
            else
            {
                return element.GetMaterial().Name;
            }
        }
    }
}
