/*
 * Loads element data, lays out instances flagged IsManual in a grid beside the rest of the model,
 * drops instances lying far from the data's maximum corner, and builds viewport entities on a
 * background worker. DoWork runs first and stores ModelBuilderResult. WorkCompleted then reads
 * that result, shifts every reference so the lowest insertion point sits at the origin, and adds
 * the entities on the UI thread. On a first load it also saves a top-view PNG preview and then
 * raises WorkFinished. The layout helpers share the startPoint and maxElementWidth fields plus a
 * ref point and row counter, so their call order decides where each instance lands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using Common.Builders.Image;
using Common.ExtensionMethods;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Domain.File.IO;
using PribeDex.Eyeshot_src.Helpers;
using PribeDex.Eyeshot_src.ModelBuilderData;
using Brushes = System.Windows.Media.Brushes;

namespace PribeDex.Eyeshot_src.ViewPort
{
	public class ModelBuilderWorker : WorkUnit
	{
		#region Fields
		public delegate void WorkFinishedEventHandler(object sender);
		/// <summary>
		/// Raised at the end of WorkCompleted for both first loads and refreshes, but not when the
		/// viewport passed in is not an ImpactViewport.
		/// </summary>
		public event WorkFinishedEventHandler WorkFinished;
		/// <summary>
		/// Chosen once per worker from a new GUID, so each worker writes its preview to its own
		/// file; the constructor and SavePreviewPicture both combine it with
		/// ProjectManagerAppDataPath and so point at the same path.
		/// </summary>
		private readonly string imageFileName = $"{Guid.NewGuid()}.png";
		/// <summary>
		/// Corner where the manual layout starts, set in UpdateManualPositions; every column wrap
		/// resets Y to this point's Y.
		/// </summary>
		private Point2D startPoint;
		/// <summary>
		/// Widest element of the building being laid out; it is set per building before the
		/// position updaters run, and they use it as the horizontal step between columns.
		/// </summary>
		private int maxElementWidth;
		private readonly ModelBuilderLoadModel modelBuilderLoadModel;
		#endregion

		#region Constructors

		public ModelBuilderWorker(string projectManagerAppDataPath, string project, ModelBuilderLoadModel modelBuilderLoadModel, bool isRefresh, bool isGridLinesVisible, List<int> hiddenIds = null)
		{
			ProjectManagerAppDataPath = projectManagerAppDataPath;
			Project = project;
			this.modelBuilderLoadModel = modelBuilderLoadModel;
			IsRefresh = isRefresh;
			IsGridLinesVisible = isGridLinesVisible;
			// Always true here, so WorkCompleted always restores the original background after the
			// preview snapshot.
			IsBackgroundGradientVisible = true;
			HiddenIds = hiddenIds;
			// Publishes the preview path before any work runs, so code reading EyeShot3DImage gets
			// this worker's file even before SavePreviewPicture has written it.
			IoC.Get<IFileLocations>().EyeShot3DImage = Path.Combine(ProjectManagerAppDataPath, imageFileName);
		}

		#endregion

		#region Properties

		public string ProjectManagerAppDataPath { get; }
		public string Project { get; }
		public bool IsRefresh { get; }
		public bool IsGridLinesVisible { get; }
		public bool IsBackgroundGradientVisible { get; }
		public List<int> HiddenIds { get; }

		/// <summary>
		/// Null until DoWork succeeds; it stays null if loading or generation throws, and
		/// UpdateModel then leaves the viewport cleared.
		/// </summary>
		public ModelBuilderResult ModelBuilderResult
		{
			get; private set;
		}
		#endregion

		#region Methods

		protected override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
		{
			try
			{
				var numberFilteredElementsInPosition = 0;
				UpdateProgress(0, 100, "Loading data", worker);

				var data = modelBuilderLoadModel.LoadModel();

				UpdateProgress(10, 100, "Processing data", worker);

				// Manual instances are laid out before filtering, so the distance check below sees
				// their new grid positions.
				if (data != null)
				{
					UpdateManualPositions(data);
				}

				if (data != null)
				{
					// Removes instances farther than 1,500,000 units from the data's maximum X/Y
					// corner, not from a centre; with the corner at (20000, 10000), an instance at
					// (1600000, 10000) is 1,580,000 away and is dropped.
					numberFilteredElementsInPosition = FilterDistantElements(new Point2D(data.MaxXCoordinate, data.MaxYCoordinate), 1500000, data);
				}

				if (numberFilteredElementsInPosition > 0)
				{
					var warningMessage = string.Format("{0} element ids were hidden from the 3D view due to their insertion point being to far away from the other elements.", numberFilteredElementsInPosition);
					IoC.Logger.Warn(warningMessage);
				}

				// The builder gets a callback that always returns false, a progress callback that
				// reports each step against 100, and the removed count.
				var modelBuilder = new ModelBuilder(data, () => false, (step, text, forceUpdate) => UpdateProgress(step, 100, text, worker, forceUpdate), numberFilteredElementsInPosition);

				ModelBuilderResult = modelBuilder.GenerateModelParallel();
			}
			catch (Exception exception)
			{
				// Errors are logged and shown on the UI thread; ModelBuilderResult keeps its
				// previous value, which is null on a fresh worker.
				Application.Current.Dispatcher.Invoke(() =>
				{
					IoC.Logger.Error("Error generating 3D construction", exception);
					var messageDialog = new MessageBoxDialogViewModel {Title = "Error in generating 3D construction", CancelText = "Ok"};
					messageDialog.MessageStringBuilder.Append(exception.Message);
					IoC.UI.ShowMessageThreadSafe(messageDialog);
				});
			}
		}

		protected override void WorkCompleted(ViewportLayout viewportLayout)
		{
			// Only an ImpactViewport can be filled; any other layout returns here without raising
			// WorkFinished.
			var impactViewport = viewportLayout as ImpactViewport;
			if (impactViewport == null)
			{
				return;
			}

			var testInvoke = impactViewport.AccessibilityObject;
			UpdateModel(impactViewport);

			if (!IsRefresh)
			{
				// Blocks the calling thread, polling once a second, until the viewport exposes an
				// accessibility object, before the view is changed or rendered.
				while (impactViewport.AccessibilityObject == null)
				{
					Thread.Sleep(1000);
				}
				impactViewport.SetView(viewType.Top);
				impactViewport.ZoomFit();
				// Icon, grid lines and gradient are turned off only for the snapshot taken by
				// SavePreviewPicture and are restored right after, so the preview shows a plain
				// top view fitted to the model.
				impactViewport.CoordinateSystemIcon.Visible = false;
				impactViewport.ShowGridLines = false;
				impactViewport.SwapBackgroundSettings(impactViewport.AllWhiteBackgroundSettings);
				impactViewport.Invalidate();
				SavePreviewPicture(impactViewport);
				impactViewport.CoordinateSystemIcon.Visible = true;
				impactViewport.ShowGridLines = IsGridLinesVisible;
				if (IsBackgroundGradientVisible)
				{
					impactViewport.SwapBackgroundSettings(impactViewport.OriginalBackgroundSettings);
				}

				impactViewport.ResetClippingPlanes();
				impactViewport.Invalidate();
			}

			WorkFinished?.Invoke(this);
		}
		/// <summary>
		/// Renders the viewport at 1080 by 800 and writes it as PNG to the path registered in the
		/// constructor. isImageBuild is false while rendering and becomes true only after the save
		/// returns, so if rendering or saving throws it stays false. The background is forced to a
		/// solid style first.
		/// </summary>
		public void SavePreviewPicture(ImpactViewport impactViewport)
		{
			IoC.Logger.Info("Save image");

			isImageBuild = false;
			impactViewport.Background.StyleMode = devDept.Graphics.backgroundStyleType.Solid;
			using (var image = new System.Drawing.Bitmap(impactViewport.RenderToBitmap(new System.Drawing.Size(1080, 800)), 1080, 800))
			{
				var fileName = Path.Combine(ProjectManagerAppDataPath, imageFileName);
				ImageBuilder.SaveImage().SetImage(image).Png().SetPath(fileName);
			}

			IoC.Logger.Info("Image build");
			isImageBuild = true;
		}

		private bool isImageBuild;
		/// <summary>
		/// Reports whether SavePreviewPicture has finished; a refresh never calls it, so the flag
		/// stays false for refresh workers.
		/// </summary>
		public bool IsImageBuild()
		{
			return isImageBuild;
		}

		/// <summary>
		/// Clearing, adding materials and blocks, and translation run on the thread that calls
		/// WorkCompleted; only the entity additions are marshalled to the UI dispatcher.
		/// </summary>
		private void UpdateModel(ImpactViewport impactViewport)
		{
			try
			{
				impactViewport.Clear();
				// Added after Clear, so the line type is registered again on each update; its
				// pattern alternates 300 and -300.
				impactViewport.LineTypes.Add("DASHED_LINE", new[] {300f, -300f, 300f, -300f});
				// With no result, for example after DoWork failed, the viewport is left empty
				// apart from the line type.
				if (ModelBuilderResult == null)
				{
					return;
				}

				foreach (var material in ModelBuilderResult.Materials)
				{
					impactViewport.Materials.Add(material);
				}

				foreach (var block in ModelBuilderResult.Blocks)
				{
					impactViewport.Blocks.Add(block);
				}

				if (ModelBuilderResult.BlockReferences.Count != 0)
				{
					// Double.NaN.Equals(Double.NaN) is true, unlike ==, so this filter does skip
					// NaN coordinates; if every X is NaN the sequence is empty and Min throws,
					// which the catch below reports.
					var minX = ModelBuilderResult.BlockReferences.Where(reference => !reference.InsertionPoint.X.Equals(Double.NaN)).Min(reference => reference.InsertionPoint.X);
					var minY = ModelBuilderResult.BlockReferences.Where(reference => !reference.InsertionPoint.Y.Equals(Double.NaN)).Min(reference => reference.InsertionPoint.Y);
					// Every reference set is shifted by the same offset so they stay aligned; for
					// example, minX 5000 and minY -200 move a reference at (5000, 300) to (0,
					// 500).
					ModelBuilderResult.BlockReferences.ForEach(reference => reference.Translate(-minX, -minY, 0));
					ModelBuilderResult.Tags.ForEach(reference => reference.Translate(-minX, -minY, 0));
					ModelBuilderResult.FloorsBlockReferences.ForEach(o => o.Translate(-minX, -minY, 0));
					ModelBuilderResult.GridLinesBlockReferences.ForEach(o => o.Translate(-minX, -minY, 0));
				}

				// Layout and updates stay suspended across the whole batch of additions and the
				// hiding step, and are resumed only afterwards.
				Application.Current.Dispatcher.Invoke(new Action(() => {
					impactViewport.SuspendLayout();
					impactViewport.SuspendUpdate(true);
					impactViewport.AddImpactEntity(ModelBuilderResult.BlockReferences);
					impactViewport.AddTextTags(ModelBuilderResult.Tags);
					impactViewport.AddFloorEntity(ModelBuilderResult.FloorsBlockReferences);
					impactViewport.AddGridLinesEntities(ModelBuilderResult.GridLinesBlockReferences);
					if (!HiddenIds.IsNullOrEmpty())
					{
						// Applies the hidden ids passed to the constructor, so those elements stay
						// hidden after the entities are re-added.
						impactViewport.HideById(HiddenIds, true);
					}
					impactViewport.SuspendUpdate(false);
					impactViewport.ResumeLayout();
				}));
			}
			catch (Exception exception)
			{
				Application.Current.Dispatcher.Invoke(() =>
				{
					var messageDialog = new MessageBoxDialogViewModel { Title = "Error in updating 3D construction", CancelText = "Ok" };
					messageDialog.MessageStringBuilder.Append(exception.Message);
					IoC.Logger.Error("Error updating 3D construction", exception);
					IoC.UI.ShowMessageThreadSafe(messageDialog);
				});
			}
		}

		/// <summary>
		/// Returns 0 without touching data when data is null or the point is within 1e-6 of the
		/// origin on both axes, so a model without coordinates removes nothing. Otherwise it
		/// removes, in place, every beam, column, hollow-core, slab and wall instance whose
		/// straight-line distance from the point exceeds the limit, and returns the total removed
		/// across all five types.
		/// </summary>
		private static int FilterDistantElements(Point2D point, double maxDistanceToPoint, ModelBuilderData.ModelBuilderData data)
		{
			if (data == null || (Math.Abs(point.X) < Math.Pow(10, -6) && Math.Abs(point.Y) < Math.Pow(10, -6)))
			{
				return 0;
			}

			var numberFilteredInstances = 0;

			// RemoveAll returns how many it removed, so Sum totals the removals over all elements
			// of the type.
			numberFilteredInstances += data.Beams.Sum(element => element.Instances.RemoveAll(o =>
				 Point2D.Distance(new Point2D(o.PositionX, o.PositionY), point) > maxDistanceToPoint));

			numberFilteredInstances += data.Columns.Sum(element => element.Instances.RemoveAll(o =>
				Point2D.Distance(new Point2D(o.PositionX, o.PositionY), point) > maxDistanceToPoint));

			numberFilteredInstances += data.HollowCores.Sum(element => element.Instances.RemoveAll(o =>
				  Point2D.Distance(new Point2D(o.PositionX, o.PositionY), point) > maxDistanceToPoint));

			numberFilteredInstances += data.Slabs.Sum(element => element.Instances.RemoveAll(o =>
				  Point2D.Distance(new Point2D(o.PositionX, o.PositionY), point) > maxDistanceToPoint));

			numberFilteredInstances += data.Walls.Sum(element => element.Instances.RemoveAll(o =>
				  Point2D.Distance(new Point2D(o.PositionX, o.PositionY), point) > maxDistanceToPoint));

			return numberFilteredInstances;
		}



		/// <summary>
		/// Places every IsManual instance in a grid right of the start point, one block of columns
		/// per building, in sorted building order. Each column holds at most 10 instances. Within a
		/// floor, beams, columns, hollow cores, slabs and walls continue one shared column
		/// sequence. Example: start (0,0), maxElementWidth 8000 and 12 beams of width 400 give
		/// beams 1 to 10 X 15000 and Y 0, 2400 … 21600; beam 11 wraps to X 25000, Y 0.
		/// </summary>
		private void UpdateManualPositions(ModelBuilderData.ModelBuilderData data)
		{
			var currentPoint = GetManualStartPoint(data);
			// A separate Point2D, so moving currentPoint leaves startPoint at the original corner.
			startPoint = new Point2D(currentPoint.X, currentPoint.Y);

			var buildingsAndFloors = GetBuildingsAndFloors(data);
			var isFirstBuilding = true;
			var previousBuildingEndX = 0.0;
			foreach (var building in buildingsAndFloors)
			{
				// Set before the updaters run, because they read the field as their column step.
				maxElementWidth = MaxBuildingElementWidth(building.Key, data);
				var maxColumnsFirstFloor = GetNumberOfColumnsForBuilding(building.Key, data);

				if (isFirstBuilding)
				{
					// The first building starts 15000 to the right of the start point. Each later
					// building starts 15000 to the right of the farthest column edge reached by
					// the previous building.
					currentPoint.X = currentPoint.X + 15000;
				}
				else
				{
					currentPoint.X = previousBuildingEndX + 15000;
				}

				var xPos = currentPoint.X;
				// Right edge of the building's first column; it is widened below as floors add
				// columns.
				previousBuildingEndX = xPos + maxElementWidth;
				foreach (var floorId in building.Value)
				{
					var rowNumber = 0;

					// Every floor restarts at the building's first column and the start Y, so
					// floors of one building share the same XY grid.
					currentPoint.Y = startPoint.Y;
					currentPoint.X = xPos;

					UpdateBeamPositions(building.Key, floorId, ref currentPoint, ref rowNumber, ref data);
					UpdateColumnPositions(building.Key, floorId, ref currentPoint, ref rowNumber, ref data);
					UpdateHollowCorePositions(building.Key, floorId, ref currentPoint, ref rowNumber, ref data);
					UpdateSlabPositions(building.Key, floorId, ref currentPoint, ref rowNumber, ref data);
					UpdateWallPositions(building.Key, floorId, ref currentPoint, ref rowNumber, ref data);
					// Continuing the example, the wrapped column at 25000 makes this max(23000,
					// 33000) = 33000, so the next building starts at 48000.
					previousBuildingEndX = Math.Max(previousBuildingEndX, currentPoint.X + maxElementWidth);
				}

				isFirstBuilding = false;
			}
		}

		/// <summary>
		/// Collects the instances whose IsManual is false across all five types and returns their
		/// largest X paired with their smallest Y, or (0,0) when there are none; the manual grid
		/// therefore starts from that corner of the other instances.
		/// </summary>
		private static Point2D GetManualStartPoint(ModelBuilderData.ModelBuilderData data)
		{
			var manualInstances = new List<ElementTransformation>();
			manualInstances.AddRange(
				data.Beams.SelectMany(beam => beam.Instances).Where(o => !o.IsManual).ToList());

			manualInstances.AddRange(
				data.Columns.SelectMany(column => column.Instances).Where(o => !o.IsManual).ToList());

			manualInstances.AddRange(
				data.HollowCores.SelectMany(hollowCore => hollowCore.Instances).Where(o => !o.IsManual).ToList());

			manualInstances.AddRange(
				data.Slabs.SelectMany(slab => slab.Instances).Where(o => !o.IsManual).ToList());

			manualInstances.AddRange(
				data.Walls.SelectMany(wall => wall.Instances).Where(o => !o.IsManual).ToList());

			if (manualInstances.IsNullOrEmpty())
			{
				return new Point2D(0, 0);
			}

			var x = manualInstances.Max(o => o.PositionX);
			var y = manualInstances.Min(o => o.PositionY);

			return new Point2D(x, y);
		}

		/// <summary>
		/// Maps each building that has IsManual instances to the distinct levels it uses, over all
		/// five types. The dictionary sorts building keys and List.Sort sorts each floor list, both
		/// as strings, so levels "1", "10", "2" keep that order rather than numeric order.
		/// </summary>
		private static SortedDictionary<string, List<string>> GetBuildingsAndFloors(ModelBuilderData.ModelBuilderData data)
		{
			var dict = new SortedDictionary<string, List<string>>();
			foreach (var beam in data.Beams)
			{
				// This OrderBy only affects enumeration order; the sorted dictionary and the final
				// sort decide the result.
				foreach (var building in beam.Instances.Where(o => o.IsManual).OrderBy(o => o.Building).Select(o => o.Building).Distinct().ToList())
				{
					if (!dict.ContainsKey(building))
					{
						dict.Add(building, new List<string>());
					}

					var floors = beam.Instances.Where(o => o.IsManual).OrderBy(o => o.Level).Where(o => o.Building == building)
						.Select(o => o.Level).Distinct().ToList();
					// Skipping floors already listed keeps each level once even when several
					// elements share it.
					foreach (var floor in floors.Where(floor => !dict[building].Contains(floor)))
					{
						dict[building].Add(floor);
					}
				}
			}

			foreach (var column in data.Columns)
			{
				foreach (var building in column.Instances.Where(o => o.IsManual).OrderBy(o => o.Building).Select(o => o.Building).Distinct().ToList())
				{
					if (!dict.ContainsKey(building))
					{
						dict.Add(building, new List<string>());
					}

					var floors = column.Instances.Where(o => o.IsManual).OrderBy(o => o.Level).Where(o => o.Building == building)
						.Select(o => o.Level).Distinct().ToList();
					foreach (var floor in floors.Where(floor => !dict[building].Contains(floor)))
					{
						dict[building].Add(floor);
					}
				}
			}

			foreach (var hollowCore in data.HollowCores)
			{
				foreach (var building in hollowCore.Instances.Where(o => o.IsManual).OrderBy(o => o.Building).Select(o => o.Building).Distinct().ToList())
				{
					if (!dict.ContainsKey(building))
					{
						dict.Add(building, new List<string>());
					}

					var floors = hollowCore.Instances.Where(o => o.IsManual).OrderBy(o => o.Level).Where(o => o.Building == building)
						.Select(o => o.Level).Distinct().ToList();
					foreach (var floor in floors.Where(floor => !dict[building].Contains(floor)))
					{
						dict[building].Add(floor);
					}
				}
			}

			foreach (var slab in data.Slabs)
			{
				foreach (var building in slab.Instances.Where(o => o.IsManual).OrderBy(o => o.Building).Select(o => o.Building).Distinct().ToList())
				{
					if (!dict.ContainsKey(building))
					{
						dict.Add(building, new List<string>());
					}

					var floors = slab.Instances.Where(o => o.IsManual).OrderBy(o => o.Level).Where(o => o.Building == building)
						.Select(o => o.Level).Distinct().ToList();
					foreach (var floor in floors.Where(floor => !dict[building].Contains(floor)))
					{
						dict[building].Add(floor);
					}
				}
			}

			foreach (var wall in data.Walls)
			{
				foreach (var building in wall.Instances.Where(o => o.IsManual).OrderBy(o => o.Building).Select(o => o.Building).Distinct().ToList())
				{
					if (!dict.ContainsKey(building))
					{
						dict.Add(building, new List<string>());
					}

					var floors = wall.Instances.Where(o => o.IsManual).OrderBy(o => o.Level).Where(o => o.Building == building)
						.Select(o => o.Level).Distinct().ToList();
					foreach (var floor in floors.Where(floor => !dict[building].Contains(floor)))
					{
						dict[building].Add(floor);
					}
				}
			}

			foreach (var kvp in dict)
			{
				kvp.Value.Sort();
			}

			return dict;
		}

		/// <summary>
		/// Counts manual instances on each floor that data.Floors lists for the building, keeps the
		/// largest count, and divides it by 10, rounding halves up: 25 instances give 3 and 24 give
		/// 2. A building with no floor entries gives 0.
		/// </summary>
		private static int GetNumberOfColumnsForBuilding(string building, ModelBuilderData.ModelBuilderData data)
		{
			var numberOfColumns = 0.0;
			foreach (var floor in data.Floors.Where(o => o.Building == building))
			{
				var floorInstances = new List<ElementGeometry>();
				// The result selector yields the element once per matching instance, so this
				// counts instances, not distinct elements.
				var beamInstancesResult = data.Beams.SelectMany(
						element => element.Instances.Where(o => o.IsManual && o.Building == building && o.Level == floor.FloorId),
						(element, instance) => (ElementGeometry) element).ToList();
				floorInstances.AddRange(beamInstancesResult);

				var columnInstancesResult = data.Columns.SelectMany(
					element => element.Instances.Where(o => o.IsManual && o.Building == building && o.Level == floor.FloorId),
					(element, instance) => (ElementGeometry) element).ToList();
				floorInstances.AddRange(columnInstancesResult);

				var hollowCoreInstancesResult = data.HollowCores.SelectMany(
					element => element.Instances.Where(o => o.IsManual && o.Building == building && o.Level == floor.FloorId),
					(element, instance) => (ElementGeometry) element).ToList();
				floorInstances.AddRange(hollowCoreInstancesResult);

				var slabInstancesResult = data.Slabs.SelectMany(
					element => element.Instances.Where(o => o.IsManual && o.Building == building && o.Level == floor.FloorId),
					(element, instance) => (ElementGeometry) element).ToList();
				floorInstances.AddRange(slabInstancesResult);

				var wallInstancesResult = data.Walls.SelectMany(
					element => element.Instances.Where(o => o.IsManual && o.Building == building && o.Level == floor.FloorId),
					(element, instance) => (ElementGeometry) element).ToList();
				floorInstances.AddRange(wallInstancesResult);

				numberOfColumns = Math.Max(numberOfColumns, floorInstances.Count);
			}

			return (int) Math.Round(numberOfColumns / 10, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Over the building's manual instances, takes beam Width and, for the other four types,
		/// Length, truncates each maximum to int and returns the largest. The appended 0.0 keeps
		/// Max from throwing when a type has no instances. Example: beam width 400.7 and slab
		/// length 6000.5 give 6000.
		/// </summary>
		private static int MaxBuildingElementWidth(string building, ModelBuilderData.ModelBuilderData data)
		{
			var maxWidthList = new List<int>();

			var beamMaxWidth = data.Beams.SelectMany(beam => beam.Instances
				.Where(o => o.IsManual && o.Building == building), (beam, instance) => beam.Width).Concat(new[] { 0.0 }).Max();
			maxWidthList.Add((int)beamMaxWidth);

			var columnMaxWidth = data.Columns.SelectMany(column => column.Instances
				.Where(o => o.IsManual && o.Building == building), (column, instance) => column.Length).Concat(new[] { 0.0 }).Max();
			maxWidthList.Add((int)columnMaxWidth);

			var hollowCoreMaxWidth = data.HollowCores.SelectMany(hollowCore => hollowCore.Instances
				.Where(o => o.IsManual && o.Building == building), (hollowCore, instance) => hollowCore.Length).Concat(new[] { 0.0 }).Max();
			maxWidthList.Add((int)hollowCoreMaxWidth);

			var slabMaxWidth = data.Slabs.SelectMany(slab => slab.Instances
				.Where(o => o.IsManual && o.Building == building), (slab, instance) => slab.Length).Concat(new[] { 0.0 }).Max();
			maxWidthList.Add((int)slabMaxWidth);

			var wallMaxWidth = data.Walls.SelectMany(wall => wall.Instances
				.Where(o => o.IsManual && o.Building == building), (wall, instance) => wall.Length).Concat(new[] { 0.0 }).Max();
			maxWidthList.Add((int)wallMaxWidth);

			return maxWidthList.Max();
		}

		/// <summary>
		/// Writes grid positions into the beam instances of this building and floor in Id order,
		/// advancing the shared ref point and row counter. The vertical step is the widest beam
		/// across all buildings, truncated to int, plus 2000; the Any check keeps Max from throwing
		/// when there are no beams. Whenever 10 rows are filled, X moves by maxElementWidth plus
		/// 2000 and Y returns to startPoint.Y.
		/// </summary>
		private void UpdateBeamPositions(string building, string floorId, ref Point2D point, ref int rowNumber, ref ModelBuilderData.ModelBuilderData data)
		{
			if (!data.Beams.Any())
			{
				return;
			}

			var maxWidth = (int) data.Beams.Max(t => t.Width);
			foreach (var beamInstance in data.Beams.SelectMany(a => a.Instances).Where(b =>
				b.IsManual && b.Building == building && b.Level == floorId).OrderBy(a => a.Id).Select(o => o).ToList())
			{
				// The check runs before placing, so a row count of 10 left by an earlier type
				// causes a wrap at this type's first instance.
				if (rowNumber >= 10)
				{
					point.X = point.X + maxElementWidth + 2000;
					rowNumber = 0;
					point.Y = startPoint.Y;
				}

				beamInstance.PositionY = point.Y;
				beamInstance.PositionX = point.X;

				point.Y = point.Y + maxWidth + 2000;
				rowNumber = rowNumber + 1;
			}
		}

		/// <summary>
		/// Same layout as the beam updater, continuing its rows; the step uses column Width,
		/// whereas MaxBuildingElementWidth measures columns by Length.
		/// </summary>
		private void UpdateColumnPositions(string building, string floorId, ref Point2D point, ref int rowNumber, ref ModelBuilderData.ModelBuilderData data)
		{
			if (!data.Columns.Any())
			{
				return;
			}

			var maxWidth = (int)data.Columns.Max(t => t.Width);
			foreach (var columnInstance in data.Columns.SelectMany(a => a.Instances).Where(b =>
				b.IsManual && b.Building == building && b.Level == floorId).OrderBy(a => a.Id).Select(o => o).ToList())
			{
				if (rowNumber >= 10)
				{
					point.X = point.X + maxElementWidth + 2000;
					rowNumber = 0;
					point.Y = startPoint.Y;
				}

				columnInstance.PositionY = point.Y;
				columnInstance.PositionX = point.X;

				point.Y = point.Y + maxWidth + 2000;
				rowNumber = rowNumber + 1;
			}
		}

		/// <summary>
		/// Same layout for the floor's hollow-core instances, continuing after columns and stepping
		/// by the widest hollow core's Width.
		/// </summary>
		private void UpdateHollowCorePositions(string building, string floorId, ref Point2D point, ref int rowNumber, ref ModelBuilderData.ModelBuilderData data)
		{
			if (!data.HollowCores.Any())
			{
				return;
			}

			var maxWidth = (int)data.HollowCores.Max(t => t.Width);
			foreach (var hollowCoreInstance in data.HollowCores.SelectMany(a => a.Instances).Where(b =>
				b.IsManual && b.Building == building && b.Level == floorId).OrderBy(a => a.Id).Select(o => o).ToList())
			{
				if (rowNumber >= 10)
				{
					point.X = point.X + maxElementWidth + 2000;
					rowNumber = 0;
					point.Y = startPoint.Y;
				}

				hollowCoreInstance.PositionY = point.Y;
				hollowCoreInstance.PositionX = point.X;

				point.Y = point.Y + maxWidth + 2000;
				rowNumber = rowNumber + 1;
			}
		}

		/// <summary>
		/// Same layout for slab instances, continuing after hollow cores and stepping by the widest
		/// slab's Width.
		/// </summary>
		private void UpdateSlabPositions(string building, string floorId, ref Point2D point, ref int rowNumber, ref ModelBuilderData.ModelBuilderData data)
		{
			if (!data.Slabs.Any())
			{
				return;
			}

			var maxWidth = (int)data.Slabs.Max(t => t.Width);
			foreach (var slabInstance in data.Slabs.SelectMany(a => a.Instances).Where(b =>
				b.IsManual && b.Building == building && b.Level == floorId).OrderBy(a => a.Id).Select(o => o).ToList())
			{
				if (rowNumber >= 10)
				{
					point.X = point.X + maxElementWidth + 2000;
					rowNumber = 0;
					point.Y = startPoint.Y;
				}

				slabInstance.PositionY = point.Y;
				slabInstance.PositionX = point.X;

				point.Y = point.Y + maxWidth + 2000;
				rowNumber = rowNumber + 1;
			}
		}

		/// <summary>
		/// Same layout for wall instances, the last type on each floor; besides setting the
		/// position it also resets each wall's orientation.
		/// </summary>
		private void UpdateWallPositions(string building, string floorId, ref Point2D point, ref int rowNumber, ref ModelBuilderData.ModelBuilderData data)
		{
			if (!data.Walls.Any())
			{
				return;
			}

			var maxWidth = (int)data.Walls.Max(t => t.Width);
			foreach (var wallInstance in data.Walls.SelectMany(a => a.Instances).Where(b =>
				b.IsManual && b.Building == building && b.Level == floorId).OrderBy(a => a.Id).Select(o => o).ToList())
			{
				if (rowNumber >= 10)
				{
					point.X = point.X + maxElementWidth + 2000;
					rowNumber = 0;
					point.Y = startPoint.Y;
				}

				wallInstance.PositionY = point.Y;
				wallInstance.PositionX = point.X;
				// Rotation 0, direction along +X and normal along +Z replace the wall's previous
				// orientation, so every laid-out wall has the same orientation in the grid.
				wallInstance.Rotation = 0;
				wallInstance.DirectionX = 1;
				wallInstance.DirectionY = 0;
				wallInstance.DirectionZ = 0;
				wallInstance.NormalX = 0;
				wallInstance.NormalY = 0;
				wallInstance.NormalZ = 1;

				point.Y = point.Y + maxWidth + 2000;
				rowNumber = rowNumber + 1;
			}
		}

		#endregion
	}
}
