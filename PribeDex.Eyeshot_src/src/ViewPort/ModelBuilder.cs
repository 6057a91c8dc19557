/*
 * Builds a 3D model from ModelBuilderData. Each wall, slab, beam, column and hollow-core element
 * becomes one Eyeshot Block that holds its solids, plus one ImpactBlockReference and two Text tags
 * for every instance of it. Floors and grid lines become outline blocks that have their own
 * references. GenerateModelParallel runs each element group through PLINQ, one group after
 * another, and every Create method writes into shared ConcurrentBag fields that are copied into
 * plain lists at the end. Floor outlines are sized from the element references already in the bag,
 * so they must be built after all element groups. When a solid cannot be built, the element falls
 * back to a plain box and the failure is logged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using PribeDex.Eyeshot_src.ExtensionMethods;
using PribeDex.Eyeshot_src.ModelBuilderData;
using Material = devDept.Eyeshot.Material;
using PribeDex.Eyeshot_src.ViewPort;
using MaterialKeyedCollection = devDept.Eyeshot.MaterialKeyedCollection;

namespace PribeDex.Eyeshot_src.ViewPort
{
    /// <summary>
    /// Holds the state of one build. The bags below are never cleared, so a second call to
    /// GenerateModelParallel on the same instance returns the earlier results together with the new
    /// ones.
    /// </summary>
    public class ModelBuilder
    {
        /// <summary>
        /// Polled by IsCancelled. A null delegate means generation never cancels.
        /// </summary>
        private readonly Func<bool> cancelationPending;
        private readonly ModelBuilderData.ModelBuilderData data;
        /// <summary>
        /// Receives the progress percentage truncated to int, the current stage message and a force
        /// flag. A null delegate means no progress is reported.
        /// </summary>
        private readonly Action<int, string, bool> reportProgress;
        /// <summary>
        /// Passed unchanged into ModelBuilderResult; the builder does not otherwise use it.
        /// </summary>
        private readonly int numberOfRemovedIds;
        /// <summary>
        /// Fallback color for filled recesses and for references whose material name is not found
        /// in data.Materials.
        /// </summary>
        private readonly Color defaultColor = Color.FromArgb(255, 84, 250);
        /// <summary>
        /// Remembers the last stage text, so that per-element progress calls, which pass no
        /// message, repeat it.
        /// </summary>
        private string lastReportMessage;

        /// <summary>
        /// Written concurrently by the Create methods running under ForAll. ConcurrentBag keeps no
        /// order, so the final lists come out in no fixed order.
        /// </summary>
        private readonly ConcurrentBag<Block> parallelBlockList = new ConcurrentBag<Block>();
        /// <summary>
        /// Besides collecting results, this bag is read by CreateFloorBlockAndReference to find
        /// each building's extents, which is why its content must be complete before floors are
        /// built.
        /// </summary>
        private readonly ConcurrentBag<ImpactBlockReference> parallelBlockReferenceList = new ConcurrentBag<ImpactBlockReference>();
        private readonly ConcurrentBag<BlockReference> parallelFloorBlockReferences = new ConcurrentBag<BlockReference>();
        private readonly ConcurrentBag<BlockReference> parallelGridLinesBlockReferences = new ConcurrentBag<BlockReference>();
        private readonly ConcurrentBag<Text> parallelTagList = new ConcurrentBag<Text>();
        /// <summary>
        /// Only data is required; both delegates may be null and are null-checked where they are
        /// used.
        /// </summary>
        public ModelBuilder(ModelBuilderData.ModelBuilderData data, Func<bool> cancelationPending, Action<int, string, bool> reportProgress, int numberOfRemovedIds)
        {
            // A null data argument fails here instead of later on a worker thread.
            this.data = data ?? throw new ArgumentNullException(nameof(data));
            this.cancelationPending = cancelationPending;
            this.reportProgress = reportProgress;
            this.numberOfRemovedIds = numberOfRemovedIds;
        }

        /// <summary>
        /// Indicates if asynchronous generation of Add Model has been cancelled.
        /// </summary>
        private bool IsCancelled => cancelationPending?.Invoke() ?? false;

        /// <summary>
        /// Genererate the Add Model concurrently using Parallel Linq on the major element classes.
        /// </summary>
        /// <returns></returns>
        public ModelBuilderResult GenerateModelParallel()
        {
            // Runs the out-parameter overload and wraps its six outputs, together with
            // numberOfRemovedIds, into one result object.
            GenerateModelParallel(out List<Block> blockList, out List<ImpactBlockReference> blockReferenceList, out MaterialKeyedCollection materials,
                out List<Text> tagList, out List<BlockReference> floorsBlockReferences, out List<BlockReference> gridLinesBlockReferences);

            return new ModelBuilderResult(blockList, blockReferenceList, floorsBlockReferences, gridLinesBlockReferences, materials, tagList, numberOfRemovedIds);
        }

        /// <summary>
        /// Genererate the Add Model concurrently using Parallel Linq on the major element classes.
        /// </summary>
        /// <param name="blockList"></param>
        /// <param name="blockReferenceList"></param>
        /// <param name="materials"></param>
        /// <param name="tagList"></param>
        /// <param name="floorsBlockReferences"></param>
        /// <param name="gridLinesBlockReferences"></param>
        /// <returns></returns>
        public void GenerateModelParallel(out List<Block> blockList, out List<ImpactBlockReference> blockReferenceList, out MaterialKeyedCollection materials,
            out List<Text> tagList, out List<BlockReference> floorsBlockReferences, out List<BlockReference> gridLinesBlockReferences)
        {
            // The capacities only pre-size the lists; the lists grow as needed when the bags are
            // copied in.
            blockList = new List<Block>(1000);
            blockReferenceList = new List<ImpactBlockReference>(2000);
            // Nothing in this method adds to the material collection, so it is returned empty.
            materials = new MaterialKeyedCollection();
            tagList = new List<Text>(1000);
            gridLinesBlockReferences = new List<BlockReference>();
            floorsBlockReferences = new List<BlockReference>();

            // Only the five element groups count toward progress; floors and grid lines do not.
            var numberOfElements = data.Walls.Count + data.Slabs.Count + data.Beams.Count + data.Columns.Count + data.HollowCores.Count;
            // Progress starts at 10 and each element adds step. For example, with 45 elements step
            // is 2, so each element adds 2 percent. Every non-empty group after slabs also adds
            // one extra step when its stage begins.
            var step = 90f / numberOfElements;
            var progress = 10.0f;

            // Stage messages pass forceUpdate as true, while per-element updates pass false and
            // reuse lastReportMessage.
            ReportProgress(progress, "Creating Materials", true);

            if (data.Slabs.Any())
            {
                ReportProgress(progress, "Creating Slabs", true);

                // ForAll runs CreateSlab on pool threads and blocks until every slab is done, so
                // the groups run one after another while the elements inside a group run in
                // parallel.
                data.Slabs.AsParallel().ForAll(element =>
                {
                    CreateSlab(element);
                    ReportProgress(progress += step);
                });
            }

            if (data.Walls.Any())
            {
                // Slabs start without this extra step; each later group adds it before reporting
                // its stage.
                progress += step;
                ReportProgress(progress, "Creating Walls", true);

                data.Walls.AsParallel().ForAll(element =>
                {
                    CreateWall(element);
                    ReportProgress(progress += step);
                });
            }

            if (data.Beams.Any())
            {
                progress += step;
                ReportProgress(progress, "Creating Beams", true);

                data.Beams.AsParallel().ForAll(element =>
                {
                    CreateBeam(element);
                    ReportProgress(progress += step);
                });
            }

            if (data.Columns.Any())
            {
                progress += step;
                ReportProgress(progress, "Creating Columns", true);

                data.Columns.AsParallel().ForAll(element =>
                {
                    CreateColumn(element);
                    ReportProgress(progress += step);
                });
            }

            if (data.HollowCores.Any())
            {
                progress += step;
                ReportProgress(progress, "Creating Hollow Cores", true);

                data.HollowCores.AsParallel().ForAll(element =>
                {
                    CreateHollowCore(element);
                    ReportProgress(progress += step);
                });
            }

            // Must run after all element groups because each floor outline is measured from the
            // element references already in parallelBlockReferenceList. A subclass that overrides
            // GenerateFloorAndCrane to return false skips both floors and grid lines.
            if (GenerateFloorAndCrane())
            {
                data.Floors.AsParallel().ForAll(CreateFloor);
                data.GridLines.AsParallel().ForAll(CreateGridLine);

                // Only floor and grid-line references go into these two lists; their blocks go
                // into parallelBlockList alongside the element blocks.
                floorsBlockReferences.AddRange(parallelFloorBlockReferences);
                gridLinesBlockReferences.AddRange(parallelGridLinesBlockReferences);
            }

            // Copies the bag contents into the returned lists once all parallel work has finished.
            blockList.AddRange(parallelBlockList);
            blockReferenceList.AddRange(parallelBlockReferenceList);
            tagList.AddRange(parallelTagList);
        }

        /// <summary>
        /// Indicates if Floor and Crane should be created.
        /// </summary>
        /// <returns></returns>
        protected virtual bool GenerateFloorAndCrane()
        {
            // The base builder always includes floors and grid lines.
            return true;
        }

        /// <summary>
        /// Create Floor
        /// </summary>
        /// <param name="floor"></param>
        private void CreateFloor(Floor floor)
        {
            // Cancellation is checked once per floor; a cancelled floor adds neither a block nor a
            // reference.
            if (IsCancelled)
            {
                return;
            }

            CreateFloorBlockAndReference(floor, out List<BlockReference> blockReferences, out Block block);
            // The block is added even when its building has no element references; in that case it
            // is empty and has no reference pointing to it.
            parallelBlockList.Add(block);

            foreach (var reference in blockReferences)
            {
                parallelFloorBlockReferences.Add(reference);
            }
        }

        /// <summary>
        /// Create Grid Line
        /// </summary>
        /// <param name="gridLine"></param>
        private void CreateGridLine(ModelGridLine gridLine)
        {
            // Grid lines are built without a cancellation check.
            CreateGridLineBlockAndReference(gridLine, out List<BlockReference> blockReferences, out Block block);
            parallelBlockList.Add(block);

            foreach (var reference in blockReferences)
            {
                parallelGridLinesBlockReferences.Add(reference);
            }
        }

        /// <summary>
        /// Builds the shared definition block, named after the element mark;
        /// CreateBlockReferenceAndTag later uses that same mark as the block name of every instance
        /// reference. Main solids take their color from the reference (byParent), while filled
        /// recesses keep a color of their own.
        /// </summary>
        private Block CreateBlock(ElementGeometry element,
            ModelBuilderHelp.ElementSolids solids)
        {
            // A block with no main solid is rejected even if it has filled recesses. The callers
            // check the count first and catch this exception in their second try block.
            if (solids.Solids.Count == 0)
            {
                throw new ArgumentException("Must contain one or more solids.", nameof(solids));
            }

            var block = new Block(element.ElementMark);

            foreach (var solid in solids.Solids)
            {
                solid.ColorMethod = colorMethodType.byParent;
                // Main solids use a cubic texture mapping at 0.5 scale; recesses use scale 1.
                solid.ApplyTextureMapping(textureMappingType.Cubic, 0.5, 0.5);
                block.Entities.Add(solid);
            }

            foreach (var solid in solids.FilledRecesses)
            {
                solid.ColorMethod = colorMethodType.byEntity;
                solid.ApplyTextureMapping(textureMappingType.Cubic, 1, 1);

                // A null MaterialName is looked up as an empty string rather than passed as null;
                // a recess whose material is not found gets defaultColor.
                if (data.Materials.TryGetValue(solid.MaterialName ?? string.Empty, out var material))
                {
                    solid.Color = material.ToColor();
                }
                else
                {
                    solid.Color = defaultColor;
                }

                // IsResolved is set only when at least one filled recess exists.
                block.IsResolved = true;
                // Marks the solid in EntityData so that recess entities can be told apart from the
                // main solids.
                solid.EntityData = "FilledRecess";
                block.Entities.Add(solid);
            }

            return block;
        }

        /// <summary>
        /// Create Beam from BeamMetaData geometry
        /// </summary>
        /// <param name="element"></param>
        private void CreateBeam(BeamGeometry element)
        {
            if (IsCancelled)
            {
                return;
            }

            // Solids are obtained in three levels. First the helper's solids are used. If the
            // helper returns none, a plain box of Length, Width and Height is added. If the helper
            // throws, it is tried once more, and if that also throws, the box is used. Each
            // fallback logs a solid failure and clears MaterialName.
            ModelBuilderHelp.ElementSolids solids;

            try
            {
                // A null result from the helper is replaced by an empty set, so the count check
                // below handles it like an empty list.
                solids = ModelBuilderHelp.CreateSolid(element) ?? new ModelBuilderHelp.ElementSolids();
            
                if (solids.Solids.Count < 1)
                {
                    CreateLogMessageForElement(element.ElementMark, true);
                    element.MaterialName = "";

                    // The box is added only when CreateBox returns non-null.
                    var solid = Solid.CreateBox(element.Length, element.Width, element.Height);
                    if (solid != null)
                    {
                        solids.Solids.Add(solid);
                    }
                }
            }
            catch (Exception)
            {
                CreateLogMessageForElement(element.ElementMark, true);
                element.MaterialName = "";

                try
                {
                    solids = ModelBuilderHelp.CreateSolid(element);
                }
                catch (Exception)
                {
                    solids = new ModelBuilderHelp.ElementSolids();

                    var solid = Solid.CreateBox(element.Length, element.Width, element.Height);
                    if (solid != null)
                    {
                        solids.Solids.Add(solid);
                    }
                }
            }
            
            try
            {
                // An element whose solid list ends up empty adds nothing: no block, no references
                // and no tags.
                if (solids.Solids.Count <= 0)
                {
                    return;
                }

                // The block is added before its references are built, so if
                // CreateBlockReferenceAndTag throws, the block stays in the bag without
                // references.
                parallelBlockList.Add(CreateBlock(element, solids));

                CreateBlockReferenceAndTag(element, out List<ImpactBlockReference> blockReferenceList, out List<Text> textList);

                foreach (var value in blockReferenceList)
                {
                    parallelBlockReferenceList.Add(value);
                }

                foreach (var tag in textList)
                {
                    parallelTagList.Add(tag);
                }
            }
            catch (Exception)
            {
                // Passing false logs a block failure rather than a solid failure.
                CreateLogMessageForElement(element.ElementMark, false);
                element.MaterialName = "";
            }
        }

        /// <summary>
        /// Draws a dashed rectangle around all element insertion points of the floor's building,
        /// padded by 5000 on each side, with three labels below it. The geometry is drawn from the
        /// block origin and placed at (startX, startY, FloorElevation). For example, insertion X
        /// values from 2000 to 12000 give startX -3000 and a width of 20000.
        /// </summary>
        private void CreateFloorBlockAndReference(Floor floor, out List<BlockReference> blockReferences, out Block block)
        {
            // The name joins the building and the floor id with a semicolon; two floors with the
            // same pair would get the same name.
            block = new Block($"{floor.Building};{floor.FloorId}");

            // Matches on trimmed building text only, so every floor of one building gets the same
            // XY extent, whatever its level.
            var entities = parallelBlockReferenceList.Where(o => o.Building.Trim() == floor.Building.Trim()).ToList();

            if (!entities.Any())
            {
                // A building with no elements yields no reference and leaves the block empty.
                blockReferences = new List<BlockReference>();
                return;
            }

            // Uses the insertion points after each reference's transform and translation, that is,
            // the instance positions.
            var startX = entities.Min(o => o.InsertionPoint.X) - 5000;
            var startY = entities.Min(o => o.InsertionPoint.Y) - 5000;

            var endX = entities.Max(o => o.InsertionPoint.X) + 5000;
            var endY = entities.Max(o => o.InsertionPoint.Y) + 5000;

            // l1 is the bottom edge and l2 the top edge; l3 and l4 join their ends to close the
            // rectangle. None of the lines can be selected.
            var l1 = new Line(new Point3D(0, 0, 0), new Point3D(endX - startX, 0, 0))
            {
                Color = Color.DarkGray,
                LineTypeMethod = colorMethodType.byEntity,
                LineTypeName = "DASHED_LINE",
                Selectable = false
            };

            var l2 = new Line(new Point3D(0, endY - startY, 0), new Point3D(endX - startX, endY - startY, 0))
            {
                Color = Color.DarkGray,
                LineTypeMethod = colorMethodType.byEntity,
                LineTypeName = "DASHED_LINE",
                Selectable = false
            };

            var l3 = new Line(l1.EndPoint, l2.EndPoint)
            {
                Color = Color.DarkGray,
                LineTypeMethod = colorMethodType.byEntity,
                LineTypeName = "DASHED_LINE",
                Selectable = false
            };

            var l4 = new Line(l1.StartPoint, l2.StartPoint)
            {
                Color = Color.DarkGray,
                LineTypeMethod = colorMethodType.byEntity,
                LineTypeName = "DASHED_LINE",
                Selectable = false
            };

            // The labels sit below the rectangle at Y -300, -650 and -950, with height 280, so
            // they stack downward without overlapping.
            var text1 = new Text(Plane.XY,
                new Point3D(0, -300, 0),
                $"Building {floor.Building}",
                280,
                Text.alignmentType.BottomLeft)
            {
                Color = Color.Black,
                ColorMethod = colorMethodType.byEntity
            };

            var text2 = new Text(Plane.XY,
                new Point3D(0, -650, 0),
                $"Floor {floor.FloorId}",
                280,
                Text.alignmentType.BottomLeft)
            {
                Color = Color.Black,
                ColorMethod = colorMethodType.byEntity
            };

            var text3 = new Text(Plane.XY,
                new Point3D(0, -950, 0),
                $"Elevation {floor.FloorElevation}",
                280,
                Text.alignmentType.BottomLeft)
            {
                Color = Color.Black,
                ColorMethod = colorMethodType.byEntity
            };

            block.Entities.Add(l1);
            block.Entities.Add(l3);
            block.Entities.Add(l2);
            block.Entities.Add(l4);
            block.Entities.Add(text1);
            block.Entities.Add(text2);
            block.Entities.Add(text3);

            // Moves the local rectangle, drawn from 0, to the padded minimum corner at the floor's
            // elevation.
            var referencePoint = new Point3D(startX, startY, floor.FloorElevation);

            var blockReference = new BlockReference(referencePoint, block.Name, 0);
            blockReferences = new List<BlockReference> { blockReference };
        }

        /// <summary>
        /// Each grid line gets its own block, made unique by a new Guid. The block holds a circle
        /// of radius 500 at the origin with the grid name centered in it, and a line running from
        /// the circle's rim out to Length, turned by Rotation about Z.
        /// </summary>
        private static void CreateGridLineBlockAndReference(ModelGridLine gridLine, out List<BlockReference> blockReferences, out Block block)
        {
            block = new Block($"GRID_LINE: {Guid.NewGuid()}");

            var circle = new Circle(Plane.XY, new Point3D(0, 0, 0), 500);

            // The line starts at X 500, on the rim of the circle, and only the line is rotated;
            // the circle and the billboard text need no turn.
            var l1 = new Line(new Point3D(500, 0, 0), new Point3D(gridLine.Length, 0, 0));

            var text = new Text(Plane.XY, new Point3D(0, 0, 0), gridLine.Name, 300)
            {
                Alignment = Text.alignmentType.MiddleCenter,
                Billboard = true
            };

            l1.Rotate(gridLine.Rotation, Vector3D.AxisZ, new Point3D(0,0,0));

            block.Entities.Add(l1);
            block.Entities.Add(circle);
            block.Entities.Add(text);

            // Placed at the grid line's origin at Z 0, with unit scale and no rotation.
            var blockReference = new BlockReference(gridLine.OriginX, gridLine.OriginY, 0,
                block.Name, 1, 1, 1, 0);

            blockReferences = new List<BlockReference> { blockReference };
        }

        /// <summary>
        /// Create Block Reference and Tag for Element Meta Data
        /// </summary>
        /// <param name="element"></param>
        /// <param name="blockReferenceList"></param>
        /// <param name="textList"></param>
        /// <param name="objOffset"></param>
        private void CreateBlockReferenceAndTag(ElementGeometry element, out List<ImpactBlockReference> blockReferenceList, out List<Text> textList, bool objOffset = false)
        {
            // For each instance of the element, builds one reference that shows the element's
            // block, plus two tags: the element mark and a line with the Id and erection sequence
            // number.
            blockReferenceList = new List<ImpactBlockReference>(element.Instances.Count);
            textList = new List<Text>(element.Instances.Count);

            foreach (var metaData in element.Instances)
            {
                // The rounding writes back into the instance data, so the rounded normals persist
                // after the build.
                metaData.NormalX = Math.Round(metaData.NormalX, 12);
                metaData.NormalY = Math.Round(metaData.NormalY, 12);
                metaData.NormalZ = Math.Round(metaData.NormalZ, 12);

                var position = new Vector3D(metaData.PositionX, metaData.PositionY, metaData.PositionZ);
                // The reference starts at the origin, with the element mark as its block name, so
                // it shows the block that CreateBlock registered under that mark.
                var blockReference = new ImpactBlockReference(metaData.Id, metaData.Building, metaData.Level, 0, 0, 0,
                    element.ElementMark, 0);

                // The direction, the normal and their cross product form the instance frame. The
                // same transformation is applied to the tag offset below, so the tags turn with
                // the element.
                var zDirection = new Vector3D(metaData.DirectionX, metaData.DirectionY, metaData.DirectionZ);
                var yDirection = new Vector3D(metaData.NormalX, metaData.NormalY, metaData.NormalZ);
                var xDirection = Vector3D.Cross(yDirection, zDirection);
                // The plan angle of the direction is used later to rotate the tags about Z.
                var directionAngleInXY = zDirection.AngleInXY;

                blockReference.TransformBy(new Transformation(Point3D.Origin, zDirection, xDirection, yDirection));
                blockReference.Translate(position);

                var offset = new Point3D();
                var alignment = Text.alignmentType.BottomCenter;

                // The tag offset is chosen per element type. Walls center it on Width and place it
                // 100 above Length. Columns and cast-in-situ elements center it over the top with
                // middle alignment. All other types center it along Length, 100 above Height. For
                // example, a beam with Length 6000 and Height 400 gets the offset (3000, -100,
                // 500) before the transform.
                switch (element.ElementType)
                {
                    case ElementType.Wall:
                        offset.X = element.Width / 2;
                        offset.Y = -100;
                        offset.Z = element.Length + 100;
                        break;

                    case ElementType.Column:
                    case ElementType.CastInSitu:
                        offset.X = element.Length / 2;
                        offset.Y = element.Width / 2;
                        offset.Z = element.Height + 100;
                        alignment = Text.alignmentType.MiddleCenter;
                        break;

                    default:
                        offset.X = element.Length / 2;
                        offset.Y = -100;
                        offset.Z = element.Height + 100;
                        break;
                }

                offset.TransformBy(new Transformation(Point3D.Origin, zDirection, xDirection, yDirection));

                var mark = new Text(Plane.XY,
                    offset,
                    element.ElementMark,
                    300,
                    alignment)
                { EntityData = blockReference };

                // The tag is rotated about its own insertion point to follow the element's plan
                // direction, then moved by the instance position.
                mark.Rotate(directionAngleInXY, Vector3D.AxisZ, offset);
                mark.Translate(position);
                blockReference.Tags.Add(mark);

                // The second tag is set 400 units back along the first tag's rotated plane Y axis,
                // so it sits below the mark in the text's own direction. It needs no translation
                // because it is derived from the already moved mark.
                var axis = mark.Plane.AxisY;
                var location = new Point3D(mark.InsertionPoint.X - axis.X * 400,
                    mark.InsertionPoint.Y - axis.Y * 400,
                    mark.InsertionPoint.Z - axis.Z * 400);

                var id = metaData.Id;

                var erectionSequenceNo = metaData.ErectionSequenceNo;

                // The second tag is smaller, at height 200, and carries no EntityData, unlike the
                // mark, which points back to its reference.
                mark = new Text(Plane.XY, location, $"Id: {id}   Es: {erectionSequenceNo}", 200, alignment);
                mark.Rotate(directionAngleInXY, Vector3D.AxisZ, location);
                blockReference.Tags.Add(mark);

                // The tags are also returned separately so the caller can add them to the shared
                // tag bag.
                textList.AddRange(blockReference.Tags.GetTags());

                // The Original values hold the looked-up material and color, and the live Color
                // and MaterialName start out equal to them.
                if (data.Materials.TryGetValue(element.MaterialName ?? string.Empty, out var material))
                {
                    blockReference.OriginalMaterial = material.Name;
                    blockReference.OriginalColor = material.ToColor();
                }
                else
                {
                    blockReference.OriginalMaterial = null;
                    blockReference.OriginalColor = defaultColor;
                }

                blockReference.Color = blockReference.OriginalColor;
                blockReference.MaterialName = blockReference.OriginalMaterial;
                blockReference.ColorMethod = colorMethodType.byEntity;

                blockReferenceList.Add(blockReference);
            }
        }

        /// <summary>
        /// Create Column from ColumnMetaData geometry
        /// </summary>
        /// <param name="element"></param>
        private void CreateColumn(SectionGeometry element)
        {
            // Uses the same three-level fallback as CreateBeam, except that when the helper
            // returns no solids, MaterialName is kept.
            if (IsCancelled)
            {
                return;
            }

            ModelBuilderHelp.ElementSolids solids;

            try
            {
                solids = ModelBuilderHelp.CreateSolid(element) ?? new ModelBuilderHelp.ElementSolids();
                
                if (solids.Solids.Count < 1)
                {
                    CreateLogMessageForElement(element.ElementMark, true);

                    var solid = Solid.CreateBox(element.Length, element.Width, element.Height);
                    if (solid != null)
                    {
                        solids.Solids.Add(solid);
                    }
                }
            }
            catch (Exception)
            {
                CreateLogMessageForElement(element.ElementMark, true);
                element.MaterialName = "";

                try
                {
                    // A null result here is not replaced by an empty set as it is on the first
                    // try.
                    solids = ModelBuilderHelp.CreateSolid(element);
                }
                catch (Exception)
                {
                    solids = new ModelBuilderHelp.ElementSolids();

                    var solid = Solid.CreateBox(element.Length, element.Width, element.Height);
                    if (solid != null)
                    {
                        solids.Solids.Add(solid);
                    }
                }
            }
            
            try
            {
                if (solids.Solids.Count <= 0)
                {
                    return;
                }

                parallelBlockList.Add(CreateBlock(element, solids));

                CreateBlockReferenceAndTag(element, out List<ImpactBlockReference> blockReferenceList, out List<Text> textList);

                foreach (var value in blockReferenceList)
                {
                    parallelBlockReferenceList.Add(value);
                }

                foreach (var tag in textList)
                {
                    parallelTagList.Add(tag);
                }
            }
            catch (Exception)
            {
                CreateLogMessageForElement(element.ElementMark, false);
                element.MaterialName = "";
            }
        }

        /// <summary>
        /// Create Hollow Core from HollowCoreMetaData geometry
        /// </summary>
        /// <param name="element"></param>
        private void CreateHollowCore(SectionGeometry element)
        {
            // Follows the same fallback pattern as CreateBeam, and clears MaterialName on every
            // fallback.
            if (IsCancelled)
            {
                return;
            }

            ModelBuilderHelp.ElementSolids solids;

            try
            {
                solids = ModelBuilderHelp.CreateSolid(element) ?? new ModelBuilderHelp.ElementSolids();
                
                if (solids.Solids.Count < 1)
                {
                    CreateLogMessageForElement(element.ElementMark, true);
                    element.MaterialName = "";

                    var solid = Solid.CreateBox(element.Length, element.Width, element.Height);
                    if (solid != null)
                    {
                        solids.Solids.Add(solid);
                    }
                }
            }
            catch (Exception)
            {
                CreateLogMessageForElement(element.ElementMark, true);
                element.MaterialName = "";

                try
                {
                    solids = ModelBuilderHelp.CreateSolid(element);
                }
                catch (Exception)
                {
                    solids = new ModelBuilderHelp.ElementSolids();

                    var solid = Solid.CreateBox(element.Length, element.Width, element.Height);
                    if (solid != null)
                    {
                        solids.Solids.Add(solid);
                    }
                }
            }
            
            try
            {
                if (solids.Solids.Count <= 0)
                {
                    return;
                }

                parallelBlockList.Add(CreateBlock(element, solids));

                CreateBlockReferenceAndTag(element, out List<ImpactBlockReference> blockReferenceList, out List<Text> textList);

                foreach (var value in blockReferenceList)
                {
                    parallelBlockReferenceList.Add(value);
                }

                foreach (var tag in textList)
                {
                    parallelTagList.Add(tag);
                }
            }
            catch (Exception)
            {
                CreateLogMessageForElement(element.ElementMark, false);
                element.MaterialName = "";
            }
        }

        /// <summary>
        /// Create Slab from SlabMetaData geometry
        /// </summary>
        /// <param name="element"></param>
        private void CreateSlab(SlabGeometry element)
        {
            // Follows the same fallback pattern as CreateBeam, and clears MaterialName on every
            // fallback.
            if (IsCancelled)
            {
                return;
            }

            ModelBuilderHelp.ElementSolids solids;

            try
            {
                solids = ModelBuilderHelp.CreateSolid(element) ?? new ModelBuilderHelp.ElementSolids();
                
                if (solids.Solids.Count < 1)
                {
                    CreateLogMessageForElement(element.ElementMark, true);
                    element.MaterialName = "";

                    var solid = Solid.CreateBox(element.Length, element.Width, element.Height);
                    if (solid != null)
                    {
                        solids.Solids.Add(solid);
                    }
                }
            }
            catch (Exception)
            {
                CreateLogMessageForElement(element.ElementMark, true);
                element.MaterialName = "";

                try
                {
                    solids = ModelBuilderHelp.CreateSolid(element);
                }
                catch (Exception)
                {
                    solids = new ModelBuilderHelp.ElementSolids();

                    var solid = Solid.CreateBox(element.Length, element.Width, element.Height);
                    if (solid != null)
                    {
                        solids.Solids.Add(solid);
                    }
                }
            }  
            
            try
            {
                if (solids.Solids.Count <= 0)
                {
                    return;
                }

                // Adds the block first, then the references and tags of every slab instance.
                parallelBlockList.Add(CreateBlock(element, solids));

                CreateBlockReferenceAndTag(element, out List<ImpactBlockReference> blockReferenceList, out List<Text> textList);

                foreach (var value in blockReferenceList)
                {
                    parallelBlockReferenceList.Add(value);
                }

                foreach (var tag in textList)
                {
                    parallelTagList.Add(tag);
                }
            }
            catch (Exception)
            {
                CreateLogMessageForElement(element.ElementMark, false);
                element.MaterialName = "";
            }

        }

        /// <summary>
        /// Create Wall from WallMetaData geometry
        /// </summary>
        /// <param name="element"></param>
        private void CreateWall(WallGeometry element)
        {
            // A cancelled wall is skipped before its dimensions are rounded, so its data stays
            // untouched.
            if (IsCancelled)
            {
                return;
            }

            // Dimensions are rounded to whole units and written back, so the solid, the fallback
            // box and the tag offsets all use the rounded sizes.
            element.Length = Math.Round(element.Length);
            element.Height = Math.Round(element.Height);
            element.Width = Math.Round(element.Width);

            ModelBuilderHelp.ElementSolids solids;

            try
            {
                solids = ModelBuilderHelp.CreateSolid(element) ?? new ModelBuilderHelp.ElementSolids();
                
                if (solids.Solids.Count < 1)
                {
                    // As with columns, MaterialName is kept when the helper returns no solids, and
                    // cleared only when it throws.
                    CreateLogMessageForElement(element.ElementMark, true);

                    var solid = Solid.CreateBox(element.Length, element.Width, element.Height);
                    if (solid != null)
                    {
                        solids.Solids.Add(solid);
                    }
                }
            }
            catch (Exception)
            {
                CreateLogMessageForElement(element.ElementMark, true);
                element.MaterialName = "";

                try
                {
                    solids = ModelBuilderHelp.CreateSolid(element);
                }
                catch (Exception)
                {
                    solids = new ModelBuilderHelp.ElementSolids();

                    var solid = Solid.CreateBox(element.Length, element.Width, element.Height);
                    if (solid != null)
                    {
                        solids.Solids.Add(solid);
                    }
                }
            }
            
            try
            {
                if (solids.Solids.Count <= 0)
                {
                    return;
                }

                parallelBlockList.Add(CreateBlock(element, solids));

                CreateBlockReferenceAndTag(element, out List<ImpactBlockReference> blockReferenceList, out List<Text> textList);

                foreach (var value in blockReferenceList)
                {
                    parallelBlockReferenceList.Add(value);
                }

                foreach (var tag in textList)
                {
                    parallelTagList.Add(tag);
                }
            }
            catch (Exception)
            {
                CreateLogMessageForElement(element.ElementMark, false);
                element.MaterialName = "";
            }
        }

        /// <summary>
        /// A null message keeps the previous stage text. The value is truncated toward zero, so
        /// 12.9 is reported as 12.
        /// </summary>
        private void ReportProgress(float value, string message = null, bool forceUpdate = false)
        {
            if (message != null)
            {
                lastReportMessage = message;
            }

            reportProgress?.Invoke((int)value, lastReportMessage, forceUpdate);
        }

        /// <summary>
        /// Create message for the log to indicate solid/block was not be created
        /// </summary>
        /// <param name="elementMark"></param>
        /// <param name="solid"></param>
        private static void CreateLogMessageForElement(string elementMark, bool solid)
        {
            // The flag selects the wording: true reports a failed solid, false a failed block. The
            // message goes to the shared IoC logger at error level.
            var errorMessage = solid ?
                $"Failed to create solid for element mark {elementMark}." :
                $"Failed to create block for element mark {elementMark}.";

            IoC.Logger.Error(errorMessage);
        }
    }
}
