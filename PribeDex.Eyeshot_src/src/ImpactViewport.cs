/*
 * Extends the Eyeshot viewport with selection, hiding and layer handling for building elements.
 * Elements are added in batches, given one layer per building and level, and tracked in
 * allEntities. Hiding moves an element and its tags onto a switched-off Hidden layer and records
 * it in hiddenEntities. A show-hidden mode swaps hidden and visible elements, keeping the newly
 * hidden ones in tempHiddenEntities. Mouse handlers pick a mode from Shift or drag direction, draw
 * the rubber band in DrawOverlay, and on release pass the picked ids to the IElementHandler, whose
 * selection event is the only place this class sets Selected flags. Clear or Initialize must run
 * first so the helper layer names exist.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common.ExtensionMethods;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using PribeDex.Eyeshot_src.Element;
using PribeDex.Eyeshot_src.Interfaces;
using PribeDex.Eyeshot_src.LinearMath;
using PribeDex.Eyeshot_src.ViewPort;
using Keyboard = System.Windows.Input.Keyboard;
using ModifierKeys = System.Windows.Input.ModifierKeys;
using Point = System.Drawing.Point;
using devDept.Eyeshot;
using Ext_ImpactBlockReference = PribeDex.Eyeshot_src.ViewPort.ImpactBlockReference;
using Colors = System.Drawing.Color;
using Colour = System.Drawing.Color;
using DrawAction = devDept.Eyeshot.actionType;
using Geometry_Plane = devDept.Geometry.Plane;
using EBlockReference_BlockReference = devDept.Eyeshot.Entities.BlockReference;

namespace PribeDex.Eyeshot_src
{
    /// <summary>
    /// The helper layer names stay null until CreateLayers runs from Clear, so entities added
    /// before Clear or Initialize get a null layer name.
    /// </summary>
    public class ImpactViewport : ViewportLayout
    {
        /// <summary>
        /// Every element added through AddImpactEntity, hidden or not. Lookups by Id, Ctrl+A and
        /// the floor visibility pass all read this list.
        /// </summary>
        private readonly List<Ext_ImpactBlockReference> allEntities = new List<Ext_ImpactBlockReference>();

        /// <summary>
        /// Floor slabs, whose BlockName has the form "building;level". UpdateFloorsVisibility and
        /// ShowFloor parse that name to match floors against visible elements.
        /// </summary>
        private readonly List<EBlockReference_BlockReference> floorEntities = new List<EBlockReference_BlockReference>();
        /// <summary>
        /// Elements currently on the Hidden layer. While tempShowHidden is set, this list holds the
        /// elements that were visible before the swap, so its meaning is inverted.
        /// </summary>
        private readonly List<Ext_ImpactBlockReference> hiddenEntities = new List<Ext_ImpactBlockReference>();
        /// <summary>
        /// Elements that ToggleHiddenEntites hid on entering show-hidden mode. HideById and
        /// HideEntities re-hide these while the mode is on.
        /// </summary>
        private readonly List<Ext_ImpactBlockReference> tempHiddenEntities = new List<Ext_ImpactBlockReference>();

        /// <summary>
        /// Maps a building and level pair to the name of the layer created for it, so later batches
        /// reuse the same layer instead of adding a new one.
        /// </summary>
        private readonly Dictionary<LayerKey, string> levelLayers = new Dictionary<LayerKey, string>();
        /// <summary>
        /// Semi-transparent fill behind the "Showing Hidden Elements" banner drawn in DrawOverlay.
        /// </summary>
        private readonly Color orangeColor = Color.FromArgb(100, 255, 167, 0);
        private string floorsLayerName;
        /// <summary>
        /// Chosen on left press, then changed by drag distance in OnMouseMove. It decides both the
        /// overlay shape and the picking query on release.
        /// </summary>
        private PickState currentPickState = PickState.Pick;
        private IElementHandler elementHandler;

        private string hiddenLayerName;
        /// <summary>
        /// True only between a left press that qualifies for picking and the matching release. It
        /// gates the rubber-band drawing and the selection on mouse up.
        /// </summary>
        private bool leftMouseDown;

        private Point mouseDownLocation = Point.Empty;
        private Point mouseLocation = Point.Empty;
        private bool showFloors;
        private bool showTags;
        private bool showGridLines;
        private bool tempShowHidden;
        private string textLayerName;
        private string gridLinesLayerName;

        /// <summary>
        /// Builds the all-white background once, so SwapBackgroundSettings can switch between it
        /// and OriginalBackgroundSettings.
        /// </summary>
        public ImpactViewport()
        {
            AllWhiteBackgroundSettings = new BackgroundSettings(backgroundStyleType.Solid, Color.White, Color.White,
                Color.White, 100, null, colorThemeType.Light, 0.2);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Wraps allEntities without copying each time it is read, so it shows the current
        /// elements, including hidden ones.
        /// </summary>
        public ReadOnlyCollection<Ext_ImpactBlockReference> AllEntites =>
            new ReadOnlyCollection<Ext_ImpactBlockReference>(allEntities);

        public BackgroundSettings AllWhiteBackgroundSettings { get; }

        [Category("Entity Selection"), Description("Wheter or not an entity can be selected by clicking on it with the left mouse button.")]
        public bool ClickToSelect { get; set; }

        public bool ElementDragMode { get; set; }

        /// <summary>
        /// A list of all entities added to this viewport, including ones that are hidden
        /// </summary>
        [Browsable(false)]
        public Collection<Ext_ImpactBlockReference> ImpactEntities => new Collection<Ext_ImpactBlockReference>(allEntities);

        [Browsable(false)]
        public string MouseToolTip { get; set; }

        [Browsable(true), Category("Entity Selection"), Description("Wheter or not several entities can be selected while holding down the 'Control' key.")]
        public bool MultiSelect { get; set; }

        public BackgroundSettings OriginalBackgroundSettings { get; set; }

        [Browsable(false)]
        public ReadOnlyCollection<Ext_ImpactBlockReference> SelectedEntities =>
            new ReadOnlyCollection<Ext_ImpactBlockReference>(allEntities.Where(entity => entity.Selected).ToList());

        public bool ShowFloors
        {
            get => showFloors;
            // Turning the Floors layer on or off shows or hides every floor at once. ShowFloor
            // then toggles single floors inside it.
            set
            {
                if (value)
                    Layers.TurnOn(floorsLayerName);
                else
                    Layers.TurnOff(floorsLayerName);

                showFloors = value;
            }
        }

        public bool ShowTags
        {
            get => showTags;
            set
            {
                if (value)
                {
                    Layers.TurnOn(textLayerName);
                    showTags = true;
                }
                else
                {
                    Layers.TurnOff(textLayerName);
                    showTags = false;
                }
            }
        }

        public bool ShowGridLines
        {
            get => showGridLines;
            set
            {
                if (value)
                {
                    Layers.TurnOn(gridLinesLayerName);
                    showGridLines = true;
                }
                else
                {
                    Layers.TurnOff(gridLinesLayerName);
                    showGridLines = false;
                }
            }
        }

        public bool IsEditingClippingPlane { get; set; }

        /// <summary>
        /// Puts each of the three clipping planes just past the model's maximum corner on its own
        /// axis, then cancels and deactivates it. For example, a highest BoxMax Z of 2500 places
        /// the XY plane at z = 3500.
        /// </summary>
        public void ResetClippingPlanes()
        {
            // With no entities, Max over the nullable values yields null, and a null Entities also
            // yields null. Either way the sum is null and the offset falls back to 0.
            var zMax = Entities?.Max(o => o.BoxMax?.Z) + 1000 ?? default(double);
            var yMax = Entities?.Max(o => o.BoxMax?.Y) + 1000 ?? default(double);
            var xMax = Entities?.Max(o => o.BoxMax?.X) + 1000 ?? default(double);

            //Xy-plane
            ClippingPlane1.Plane = Geometry_Plane.XY;
            ClippingPlane1.CappingColor = Colors.Red;
            ClippingPlane1.Plane.Translate(0, 0, zMax);
            ClippingPlane1.Cancel();
            ClippingPlane1.Active = false;

            //Zx-plane
            ClippingPlane2.Plane = Geometry_Plane.ZX;
            ClippingPlane2.CappingColor = Colors.Green;
            ClippingPlane2.Plane.Translate(0, yMax, 0);
            ClippingPlane2.Cancel();
            ClippingPlane2.Active = false;

            //YZ-plane
            ClippingPlane3.Plane = Geometry_Plane.YZ;
            ClippingPlane3.CappingColor = Colors.Blue;
            ClippingPlane3.Plane.Translate(xMax, 0, 0);
            ClippingPlane3.Cancel();
            ClippingPlane3.Active = false;

            Invalidate();
        }



        /// <summary>
        /// The floors layer is assigned only when a floors layer name exists, that is, after
        /// CreateLayers. The list is stored for the floor visibility logic and also added to the
        /// scene.
        /// </summary>
        public void AddFloorEntity(List<EBlockReference_BlockReference> entityList)
        {
            foreach (var blockReference in entityList.Where(blockReference => !string.IsNullOrEmpty(floorsLayerName)))
                blockReference.LayerName = floorsLayerName;

            floorEntities.AddRange(entityList);
            Entities.AddRange(entityList);
        }
        
        /// <summary>
        /// Grid lines go on the GridLines layer so ShowGridLines can switch them as a group. Unlike
        /// floors, they are not tracked in a separate list.
        /// </summary>
        public void AddGridLinesEntities(List<EBlockReference_BlockReference> entityList)
        {
            foreach (var blockReference in entityList)
                blockReference.LayerName = gridLinesLayerName;

            Entities.AddRange(entityList);
        }

        /// <summary>
        /// Groups the batch by building and level, creates a layer the first time a pair is seen,
        /// and records it as both current and original layer. ResetLayer can then return an element
        /// there after hiding. For example, building "A", level "2" gets layer "B:A L:2". Returns
        /// true in every case.
        /// </summary>
        public bool AddImpactEntity(List<Ext_ImpactBlockReference> entityList)
        {
            foreach (var group in entityList.GroupBy(entity => new LayerKey { Building = entity.Building, Level = entity.Level }))
            {
                var levelKey = group.Key;

                // LayerKey is a struct, so dictionary lookups compare Building and Level by value,
                // and a later batch with the same pair finds the existing layer.
                if (!levelLayers.TryGetValue(levelKey, out var layer))
                {
                    var layerIndex = Layers.Add(new devDept.Eyeshot.Layer($"B:{levelKey.Building} L:{levelKey.Level}"));
                    // The layer name is read back from the collection at the returned index rather
                    // than taken from the string passed in.
                    layer = Layers[layerIndex].Name;
                    levelLayers[levelKey] = layer;
                }

                foreach (var entity in group)
                {
                    entity.LayerName = layer;
                    entity.OrginalLayerName = layer;
                }
            }

            allEntities.AddRange(entityList);
            Entities.AddRange(entityList);
            return true;
        }

        public void AddTextTags(IEnumerable<Text> collection)
        {
            // Reuses the input when it is already a list, so the sequence is not enumerated twice:
            // once to set layers and once to add.
            var textList = collection as IList<Text> ?? collection.ToList();
            foreach (var text in textList)
                text.LayerName = textLayerName;

            Entities.AddRange(textList);
        }

        /// <summary>
        /// Resets the scene and all tracking lists, then recreates the helper layers. The base
        /// clear removes the old layers, so the layer names would otherwise point at nothing.
        /// </summary>
        public void Clear()
        {
            base.Clear();

            ClearSelection();
            hiddenEntities.Clear();
            tempHiddenEntities.Clear();
            allEntities.Clear();
            levelLayers.Clear();
            floorEntities.Clear();
            CreateLayers();
        }

        /// <summary>
        /// Does nothing until SetElementHandler has been called. Deselection goes through the
        /// handler, which in turn raises the event that clears the Selected flags.
        /// </summary>
        public void ClearSelection()
        {
            if (elementHandler == null)
                return;

            elementHandler.DeselectAll();
            Invalidate();
        }

        /// <summary>
        /// Linear search by Id. Returns null when no element has that id.
        /// </summary>
        public Ext_ImpactBlockReference GetEntity(int elementId)
        {
            return allEntities.Find(x => x.Id == elementId);
        }

        /// <summary>
        /// Outside show-hidden mode, hides or shows the given ids, skipping unknown ones. Inside
        /// that mode, the ids are ignored and the temporarily shown set is hidden again. Always
        /// returns true.
        /// </summary>
        public bool HideById(IEnumerable<int> id, bool hide)
        {
            // if clicking on a temporary visible element, treat it as isolation mode
            if (tempShowHidden)
            {
                foreach (var element in tempHiddenEntities.Select(e => GetEntity(e.Id)))
                    HideEntity(element, true);
            }
            else
            {
                foreach (var element in id.Select(GetEntity))
                    if (element != null)
                        HideEntity(element, hide);
            }

            Entities.UpdateBoundingBox();
            Invalidate();

            return true;
        }

        /// <summary>
        /// Inside show-hidden mode the argument is ignored, as in HideById. Outside it, a null list
        /// returns before the bounding box update and redraw.
        /// </summary>
        public void HideEntities(List<Ext_ImpactBlockReference> entities)
        {
            if (tempShowHidden)
            {
                foreach (var element in tempHiddenEntities.Select(e => GetEntity(e.Id)))
                    HideEntity(element, true);
            }
            else
            {
                if (entities == null)
                    return;

                foreach (var entity in entities)
                    HideEntity(entity, true);
            }

            Entities.UpdateBoundingBox();
            Invalidate();
        }

        /// <summary>
        /// While tempShowHidden is set, hiddenEntities holds the previously visible elements, so
        /// the meaning flips. Hiding the selection removes it from that list with toggleMode, which
        /// means leaving the mode will hide it. Unhiding it takes the forced path in HideEntity and
        /// adds it to the list, which means leaving the mode will show it.
        /// </summary>
        public void HideSelection(bool hide)
        {
            if (hide && tempShowHidden)
            {
                foreach (var entity in SelectedEntities)
                    HideEntity(entity, false, true);
            }
            else
            {
                foreach (var entity in SelectedEntities)
                    HideEntity(entity, hide);
            }

            // Floors are refreshed before the bounding box, so a floor whose last visible element
            // was just hidden disappears in the same redraw.
            UpdateFloorsVisibility();
            Entities.UpdateBoundingBox();
            Invalidate();
        }

        /// <summary>
        /// Calls Clear to build the helper layers, then copies the current background of viewport 0
        /// field by field so it can be restored later with SwapBackgroundSettings.
        /// </summary>
        public bool Initialize()
        {
            Clear();

            var background = new BackgroundSettings
            {
                StyleMode = Viewports[0].Background.StyleMode,
                TopColor = Viewports[0].Background.TopColor,
                BottomColor = Viewports[0].Background.BottomColor,
                Image = Viewports[0].Background.Image,
                IntermediateColor = Viewports[0].Background.IntermediateColor,
                IntermediateColorPosition = Viewports[0].Background.IntermediateColorPosition
            };

            OriginalBackgroundSettings = background;

            return true;
        }

        /// <summary>
        /// Leaves show-hidden mode and rebuilds the hidden list from scratch. Every element whose
        /// id is not in the collection is hidden, and every other element is shown. An empty
        /// collection hides them all.
        /// </summary>
        public void IsolateById(IEnumerable<int> collection)
        {
            tempShowHidden = false;
            hiddenEntities.Clear();
            // Copied into a list so the input is enumerated only once, not once per element.
            var idList = new List<int>(collection);
            foreach (var entity in allEntities)
                HideEntity(entity, !idList.Contains(entity.Id));

            UpdateFloorsVisibility();
            Entities.UpdateBoundingBox();
            Invalidate();
        }

        /// <summary>
        /// Works like IsolateById, but keeps the elements whose Selected flag is set.
        /// </summary>
        public void IsolateSelection()
        {
            tempShowHidden = false;
            hiddenEntities.Clear();
            foreach (var blockReference in allEntities)
                HideEntity(blockReference, !blockReference.Selected);

            UpdateFloorsVisibility();
            Entities.UpdateBoundingBox();
            Invalidate();
        }

        /// <summary>
        /// Touches only sub-entities of block definitions tagged "FilledRecess" or
        /// "SandwichNoInsulation". Setting them to byParent lets them take the colour of the block
        /// reference; restore returns them to layer colour.
        /// </summary>
        public void SetColorByParentForRecesses(bool restore)
        {
            foreach (var blockDef in Blocks)
                foreach (var entity in blockDef.Entities)
                {
                    if (entity.EntityData != null)
                        if (entity.EntityData.Equals("FilledRecess") || entity.EntityData.Equals("SandwichNoInsulation"))
                            entity.ColorMethod = restore ? colorMethodType.byLayer : colorMethodType.byParent;
                }
        }

        /// <summary>
        /// Subscribes to the handler's selection event. That event is the path by which clicks and
        /// keys in this class end up setting Selected flags.
        /// </summary>
        public void SetElementHandler(IElementHandler elementHandler)
        {
            this.elementHandler = elementHandler;
            this.elementHandler.ElementSelectionChangedEvent += OnElementHandlerSelectionChanged;
        }

        public void SwapBackgroundSettings(BackgroundSettings settings)
        {
            Viewports[0].Background = settings;
        }

        /// <summary>
        /// Does anything only when the mode actually changes. It then inverts visibility: elements
        /// in hiddenEntities are shown and leave the list, and every other element is hidden and
        /// joins it. Entering the mode also records those in tempHiddenEntities. Leaving the mode
        /// runs the same swap and so restores the original split.
        /// </summary>
        public void ToggleHiddenEntites(bool showHidden)
        {
            var toggle = tempShowHidden != showHidden;
            tempShowHidden = showHidden;

            if (toggle)
            {
                tempHiddenEntities.Clear();
                foreach (var entity in allEntities)
                    if (hiddenEntities.Contains(entity))
                    {
                        // toggleMode makes HideEntity take the unhide path even though
                        // tempShowHidden has already been set above.
                        HideEntity(entity, false, true);
                    }
                    else
                    {
                        HideEntity(entity, true, true);
                        if (showHidden)
                            tempHiddenEntities.Add(entity);
                    }
            }

            Entities.UpdateBoundingBox();
        }

        /// <summary>
        /// Restores every hidden element to its original layer and layer colour, and puts its tags
        /// back on the Text layer. tempShowHidden and tempHiddenEntities are left as they are.
        /// </summary>
        public void UnhideAllEntities()
        {
            foreach (var entity in hiddenEntities)
            {
                entity.ResetLayer();
                entity.ColorMethod = colorMethodType.byLayer;

                if (entity.Tags != null)
                    entity.Tags.LayerName = textLayerName;
            }

            hiddenEntities.Clear();

            UpdateFloorsVisibility();
            Entities.UpdateBoundingBox();
            Invalidate();
        }

        /// <summary>
        /// A null list returns without a redraw. Inside show-hidden mode, HideEntity turns these
        /// unhide calls into hides.
        /// </summary>
        public void UnhideEntities(List<Ext_ImpactBlockReference> entities)
        {
            if (entities == null)
                return;

            foreach (var entity in entities)
                HideEntity(entity, false);

            UpdateFloorsVisibility();
            Entities.UpdateBoundingBox();
            Invalidate();
        }

        /// <summary>
        /// Iterates over a fresh wrapper of allEntities, so hidden elements' tags are reset too.
        /// Elements without tags are skipped.
        /// </summary>
        public void ResetTagColors()
        {
            foreach (var entity in ImpactEntities)
            {
                if (entity.Tags == null)
                    continue;

                entity.Tags.UnselectedColor = Colors.Black;
                foreach (var text in entity.Tags.GetTags())
                    text.Color = Colors.Black;
            }

            Invalidate();
        }

        /// <summary>
        /// Ids from the temporary list come first, then the persistent list. In show-hidden mode an
        /// element is in both, so an id can appear twice.
        /// </summary>
        public List<int> GetAllHiddenEntities()
        {
            var list = new List<int>();
            list.AddRange(tempHiddenEntities.Select(x=> x.Id));
            list.AddRange(hiddenEntities.Select(x => x.Id));

            return list;
        }

        /// <summary>
        /// An element counts as visible when its id is missing from both hidden lists.
        /// </summary>
        public List<int> GetAllVisibleEntities()
        {
            return AllEntites.Where(x => !GetAllHiddenEntities().Contains(x.Id))
                .Select(x => x.Id).ToList();
        }

        /// <summary>
        /// Screen Y grows downward and render Y grows upward, so mouse Y is flipped against Height
        /// before text is drawn at the cursor.
        /// </summary>
        protected override void DrawOverlay(DrawSceneParams myParams)
        {
            base.DrawOverlay(myParams);

            if (!string.IsNullOrEmpty(MouseToolTip))
                DrawText(mouseLocation.X, Height - mouseLocation.Y, MouseToolTip, SystemFonts.DefaultFont, Colour.Black, Color.FromArgb(183, 171, 224), ContentAlignment.BottomRight);

            if (tempShowHidden)
                DrawText(20, Height - 30, @"  < Showing Hidden Elements >", SystemFonts.DefaultFont, Colour.Black, orangeColor, ContentAlignment.BottomLeft);

            // The selection shape is drawn only while a qualifying left press is held and no
            // clipping plane is being edited. PickState.Pick draws nothing.
            if (leftMouseDown)
            {
                if (IsEditingClippingPlane)
                    return;

                switch (currentPickState)
                {
                    case PickState.Crossing:
                        // A crossing box is blue and dotted, and an enclosing box is red and
                        // solid, so the two drag directions can be told apart on screen.
                        DrawSelectionBox(mouseDownLocation, mouseLocation, Color.DarkBlue, true, true);
                        break;

                    case PickState.Enclosed:
                        DrawSelectionBox(mouseDownLocation, mouseLocation, Color.DarkRed, true, false);
                        break;

                    case PickState.Line:
                        DrawLine(mouseDownLocation, mouseLocation, Color.DarkBlue);
                        break;
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Delete, Ctrl+C and Ctrl+X are marked handled and returned before base.OnKeyDown, so
            // the base viewport never receives them.
            if (e.KeyCode == Keys.Delete || ((e.KeyCode == Keys.C || e.KeyCode == Keys.X) && e.Modifiers == Keys.Control))
            {
                e.Handled = true;
                return;
            }

            if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
            {
                // Ctrl+A selects every element not in hiddenEntities and passes null as the second
                // list. elementHandler must already be set here.
                var list = ImpactEntities.Where(element => !hiddenEntities.Contains(element)).Select(element => element.Id);
                elementHandler.ChangeSelection(list, null);
                e.Handled = true;

                Invalidate();
                return;
            }

            // Escape clears the selection but still falls through to base.OnKeyDown.
            if (e.KeyCode == Keys.Escape)
            {
                ClearSelection();

                e.Handled = true;
                Invalidate();
            }

            base.OnKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A double middle click zooms to fit. Picking starts only on a left press with no
            // active Eyeshot action, outside the view cube, and while no clipping plane is being
            // edited.
            if (e.Button == MouseButtons.Middle && e.Clicks > 1)
            {
                ZoomFit();
            }
            else if (e.Button == MouseButtons.Left && ActionMode == DrawAction.None && !ViewCubeIcon.Contains(e.Location) && !IsEditingClippingPlane)
            {
                leftMouseDown = true;
                mouseDownLocation = e.Location;

                // The modifier state is read from WPF's Keyboard rather than the event arguments.
                // Shift fixes the mode to Line for the whole drag.
                if (Keyboard.Modifiers.HasFlag(System.Windows.Input.ModifierKeys.Shift))
                    currentPickState = PickState.Line;
                else
                    currentPickState = PickState.Pick;
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // In drag mode the press is dropped, so neither the rubber band nor the release
            // selection happens.
            if (ElementDragMode)
            {
                leftMouseDown = false;
                return;
            }

            if (leftMouseDown)
            {
                var location = e.Location;

                var deltaX = location.X - mouseDownLocation.X;

                // Only a horizontal drag beyond 10 pixels changes the mode: right gives Enclosed
                // and left gives Crossing. For example, a press at x = 100 and a move to 115 gives
                // delta 15, so Enclosed. A later move back to x = 95 gives -5, which leaves
                // Enclosed in place.
                if (currentPickState != PickState.Line)
                    if (deltaX > 10)
                        currentPickState = PickState.Enclosed;
                    else if (deltaX < -10) currentPickState = PickState.Crossing;

                mouseLocation = location;

                // Repaints straight away, without waiting for Invalidate, so DrawOverlay follows
                // the cursor while dragging.
                PaintBackBuffer();
                SwapBuffers();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (ElementDragMode)
            {
                leftMouseDown = false;
                return;
            }

            if (leftMouseDown)
            {
                // The flag is cleared before the early returns below, so no later move or overlay
                // treats the press as still active.
                leftMouseDown = false;
                Invalidate();

                var entities = new List<int>();
                var location = e.Location;
                var deltaX = location.X - mouseDownLocation.X;
                var deltaY = location.Y - mouseDownLocation.Y;

                var cursorPosition = location;
                var mouseDown = mouseDownLocation;
                // Normalised copies make cursorPosition the top-left corner for the rectangle
                // queries. The raw points are kept for the line pick. For example, a press at
                // (100,50) and release at (40,90) give the corner (40,50) and size 60×40.
                NormalizeBox(ref cursorPosition, ref mouseDown);

                switch (currentPickState)
                {
                    case PickState.Pick:
                        // Returns an index into Entities, with -1 when nothing is under the
                        // cursor. The lists below are used as indices into Entities.
                        var selectedEntity = GetEntityUnderMouseCursor(cursorPosition, true);
                        if (selectedEntity != -1)
                            entities.Add(selectedEntity);
                        break;

                    case PickState.Line:
                        entities = GetElementsByLine(mouseDownLocation, location);
                        break;

                    case PickState.Enclosed:
                        // A box with zero width or height is skipped and picks nothing.
                        if (deltaX != 0 && deltaY != 0)
                            entities.AddRange(GetAllEnclosedEntities(new Rectangle(cursorPosition, new Size(Math.Abs(deltaX), Math.Abs(deltaY)))));
                        break;

                    case PickState.Crossing:
                        if (deltaX != 0 && deltaY != 0)
                            entities.AddRange(GetAllCrossingEntities(new Rectangle(cursorPosition, new Size(Math.Abs(deltaX), Math.Abs(deltaY))), true));
                        break;
                }

                // An empty pick sends all currently selected ids as the second list, so clicking
                // empty space clears the selection.
                if (entities.IsNullOrEmpty())
                {
                    elementHandler.ChangeSelection(null, SelectedEntities.Select(o => o.Id));
                    return;
                }

                if (Keyboard.Modifiers.HasFlag(System.Windows.Input.ModifierKeys.Control))
                {
                    // Add to existing selection
                    var newIdentities = new List<int>();
                    var deSelected = new List<int>();

                    // With Ctrl held, a picked element that is already selected moves from the new
                    // list to the deselect list, so Ctrl-clicking toggles it. Picked Text entities
                    // are not looked at in this branch.
                    foreach (var entity in entities)
                        if (Entities[entity] is Ext_ImpactBlockReference ent)
                        {
                            newIdentities.Add(ent.Id);

                            if (ent.Selected)
                            {
                                deSelected.Add(ent.Id);
                                newIdentities.RemoveAll(o => o == ent.Id);
                            }
                        }

                    elementHandler.ChangeSelection(newIdentities, deSelected);
                }
                else
                {
                    // New selection, deselect all existing
                    elementHandler.ChangeSelection(null, SelectedEntities.Select(o => o.Id));

                    var newSelection = new List<int>();
                    var addedList = new List<int>();

                    // Both element hits and text tags resolve to element ids. A text is mapped to
                    // the element stored in its EntityData.
                    foreach (var entity in entities)
                    {
                        if (Entities[entity] is Ext_ImpactBlockReference blockReference)
                        {
                            addedList.Add(blockReference.Id);

                            // If the entity is already added means two clicks on the same item
                            if (blockReference.Selected)
                                newSelection.Add(blockReference.Id);
                        }
                        else if (Entities[entity] is Text text && text.EntityData is Ext_ImpactBlockReference owner)
                        {
                            addedList.Add(owner.Id);

                            if (owner.Selected)
                                newSelection.Add(owner.Id);
                        }
                    }

                    elementHandler.ChangeSelection(addedList, newSelection);
                }
            }

            Invalidate();
        }

        /// <summary>
        /// All four layers start switched off. The Hidden layer stays off, and that is what makes
        /// hiding work. The other three are turned on only through their Show properties.
        /// </summary>
        private void CreateLayers()
        {
            var hiddenLayer = new devDept.Eyeshot.Layer("Hidden");
            Layers.Add(hiddenLayer);
            hiddenLayerName = hiddenLayer.Name;

            var textLayer = new devDept.Eyeshot.Layer("Text");
            Layers.Add(textLayer);
            textLayerName = textLayer.Name;

            var floorsLayer = new devDept.Eyeshot.Layer("Floors");
            Layers.Add(floorsLayer);
            floorsLayerName = floorsLayer.Name;

            var gridLinesLayer = new devDept.Eyeshot.Layer("GridLines");
            Layers.Add(gridLinesLayer);
            gridLinesLayerName = gridLinesLayer.Name;


            Layers.TurnOff(hiddenLayerName);
            Layers.TurnOff(textLayerName);
            Layers.TurnOff(floorsLayerName);
            Layers.TurnOff(gridLinesLayerName);
        }

        /// <summary>
        /// Flips Y to render coordinates, clamps the end points to the view frame, then draws a
        /// 3-pixel line and restores width 1 for later drawing.
        /// </summary>
        private void DrawLine(Point p1, Point p2, Color color)
        {
            p1.Y = Height - p1.Y;
            p2.Y = Height - p2.Y;

            // The view frame gives left and top at indices 0 and 1, and width and height at 2 and
            // 3. Right and bottom are derived from them.
            var viewFrame = Viewports[ActiveViewport].GetViewFrame();
            var left = viewFrame[0];
            var bottom = viewFrame[1] + viewFrame[3];
            var right = left + viewFrame[2];
            var top = viewFrame[1];

            if (p2.X > right - 1)
                p2.X = right - 1;
            if (p2.Y > bottom - 1)
                p2.Y = bottom - 1;
            if (p1.X < left + 1)
                p1.X = left + 1;
            if (p1.Y < top + 1)
                p1.Y = top + 1;

            var p1sc = new devDept.Geometry.Point2D(p1.X + 1, p1.Y - 1);
            var p2sc = new devDept.Geometry.Point2D(p2.X + 1, p2.Y - 1);

            renderContext.SetLineSize(3);
            renderContext.DrawLine(p1sc, p2sc);
            renderContext.SetLineSize(1);
        }

        /// <summary>
        /// Flips Y, normalises and clamps the corners to the view frame, then draws a translucent
        /// filled quad at alpha 40 and, when asked, an opaque border.
        /// </summary>
        private void DrawSelectionBox(Point p1, Point p2, Color transparentColor, bool drawBorder,
            bool dottedBorder)
        {
            p1.Y = Height - p1.Y;
            p2.Y = Height - p2.Y;

            NormalizeBox(ref p1, ref p2);

            var viewFrame = Viewports[ActiveViewport].GetViewFrame();
            var left = viewFrame[0];
            var bottom = viewFrame[1] + viewFrame[3];
            var right = left + viewFrame[2];
            var top = viewFrame[1];

            if (p2.X > right - 1)
                p2.X = right - 1;
            if (p2.Y > bottom - 1)
                p2.Y = bottom - 1;
            if (p1.X < left + 1)
                p1.X = left + 1;
            if (p1.Y < top + 1)
                p1.Y = top + 1;

            // Draw transparent box
            renderContext.SetState((blendStateType)1343);
            renderContext.SetColorWireframe(
                Color.FromArgb(40, transparentColor.R, transparentColor.G, transparentColor.B));

            renderContext.SetState((rasterizerStateType)40);
            var width = p2.X - p1.X;
            var height = p2.Y - p1.Y;
            renderContext.DrawQuad(new RectangleF(p1.X + 1, p1.Y + 1, width - 1, height - 1));

            // Draw selection border
            renderContext.SetState((blendStateType)15);
            if (drawBorder)
            {
                renderContext.SetColorWireframe(Color.FromArgb(255, transparentColor.R, transparentColor.G, transparentColor.B));
                List<devDept.Geometry.Point3D> list = null;

                // Stippling is switched on only around this border and turned off again after it,
                // so later line drawing is solid.
                if (dottedBorder)
                {
                    renderContext.SetLineStipple(1, 0x0f0f, Viewports[0].Camera);
                    renderContext.EnableLineStipple(true);
                }

                var m = p1.X;
                var n = p2.X;
                if (renderContext.IsDirect3D)
                {
                    m++;
                    n++;
                }

                list = new List<devDept.Geometry.Point3D>(new[]
                {
                    new devDept.Geometry.Point3D(m, p1.Y), new devDept.Geometry.Point3D(p2.X, p1.Y),
                    new devDept.Geometry.Point3D(n, p1.Y), new devDept.Geometry.Point3D(n, p2.Y),
                    new devDept.Geometry.Point3D(n, p2.Y), new devDept.Geometry.Point3D(m, p2.Y),
                    new devDept.Geometry.Point3D(m, p2.Y), new devDept.Geometry.Point3D(m, p1.Y)
                });

                renderContext.DrawLines(list.ToArray());

                if (dottedBorder)
                    renderContext.EnableLineStipple(false);
            }
        }

        /// <summary>
        /// Walks along the line in 2-pixel steps and runs a crossing query on a 1×1 rectangle at
        /// each step, then removes duplicate results. For example, (0,0) to (10,0) probes x = 0, 2,
        /// 4, 6, 8 and 10.
        /// </summary>
        private List<int> GetElementsByLine(Point start, Point end)
        {
            var l1 = new Vector2(start.X, start.Y);
            var l2 = new Vector2(end.X, end.Y);

            var resolution = 2;
            var direction = (l2 - l1).Normalized;
            var distance = (int)Vector2.Distance(l1, l2);

            var rectangles = new List<Rectangle>(distance / 3);
            for (var i = 0; i <= distance; i += resolution)
            {
                var x = direction * i;
                rectangles.Add(new Rectangle((int)(l1.X + x.X), (int)(l1.Y + x.Y), 1, 1));
            }

            var ids = new List<int>();
            foreach (var rec in rectangles)
                ids.AddRange(GetAllCrossingEntities(rec, true));

            return ids.Distinct().ToList();
        }

        /// <summary>
        /// Hides when asked, and also when asked to unhide while in show-hidden mode unless
        /// toggleMode is set. The hide path adds the element once to hiddenEntities and moves it
        /// and its tags to the Hidden layer. The unhide path restores the layer through ResetLayer
        /// and puts the tags back on the Text layer.
        /// </summary>
        private void HideEntity(Ext_ImpactBlockReference entity, bool hide, bool toggleMode = false)
        {
            if (hide || (!hide && tempShowHidden && !toggleMode))
            {
                if (!hiddenEntities.Contains(entity))
                    hiddenEntities.Add(entity);

                entity.LayerName = hiddenLayerName;
                if (entity.Tags != null)
                    entity.Tags.LayerName = hiddenLayerName;
            }
            else
            {
                hiddenEntities.Remove(entity);
                entity.ResetLayer();

                if (entity.Tags != null)
                    entity.Tags.LayerName = textLayerName;
            }

            Invalidate();
        }

        /// <summary>
        /// Orders the corners so p1 is the minimum and p2 the maximum on each axis. For example,
        /// (50,80) and (20,10) become (20,10) and (50,80).
        /// </summary>
        private static void NormalizeBox(ref Point p1, ref Point p2)
        {
            var xa = Math.Min(p1.X, p2.X);
            var ya = Math.Min(p1.Y, p2.Y);
            var xb = Math.Max(p1.X, p2.X);
            var yb = Math.Max(p1.Y, p2.Y);
            p1.X = xa;
            p1.Y = ya;
            p2.X = xb;
            p2.Y = yb;
        }

        /// <summary>
        /// Event method for a change to the selected elements
        /// </summary>
        /// <param name="sender">The element handler which triggered the event to occur.</param>
        /// <param name="e"></param>
        private void OnElementHandlerSelectionChanged(object sender, ElementSelectionChangedEventArgs e)
        {
            // Added is applied fully before Removed, so an id present in both ends up deselected.
            ImpactEntities.AsParallel().Where(entity => e.Added.Contains(entity.Id)).ForAll(ent => ent.Selected = true);
            ImpactEntities.AsParallel().Where(entity => e.Removed.Contains(entity.Id)).ForAll(ent => ent.Selected = false);
            Invalidate();
        }



        /// <summary>
        /// Sets Visible on the first floor whose name splits into exactly this building and level.
        /// Names without exactly one ';' never match.
        /// </summary>
        private void ShowFloor(string building, string floorId, bool isShowFloor)
        {
            var floor = floorEntities.Select(o => new { o, splitItems = o.BlockName.Split(';') })
                .Where(a => a.splitItems.Length == 2 && a.splitItems[0] == building && a.splitItems[1] == floorId)
                .Select(a => a.o).FirstOrDefault();

            if (floor != null) floor.Visible = isShowFloor;
        }

        /// <summary>
        /// A floor stays visible only while at least one non-hidden element shares its building and
        /// level. For example, if only building "A" level "3" elements are visible, "A;3" is shown
        /// and "A;2" is hidden.
        /// </summary>
        private void UpdateFloorsVisibility()
        {
            var list = ImpactEntities.Except(hiddenEntities).Select(o => new { Building = o.Building, Level = o.Level }).Distinct().ToList();
            foreach (var blockReference in floorEntities)
            {
                var items = blockReference.BlockName.Split(';');

                if (items.Length != 2)
                    continue;

                var building = items[0];
                var floorId = items[1];

                // Anonymous objects with the same property names and types compare by value, so
                // Contains matches on building and level rather than on reference.
                var showFloor = list.Contains(new { Building = building, Level = floorId });
                ShowFloor(building, floorId, showFloor);
            }
        }

        #region Nested type: PickState

        /// <summary>
        /// Pick is a single click, Enclosed a rightward drag, Crossing a leftward drag, and Line a
        /// Shift drag along a segment.
        /// </summary>
        private enum PickState
        {
            Pick,
            Enclosed,
            Crossing,
            Line,
        }

        #endregion

        /// <summary>
        /// Key for levelLayers. As a struct it gets field-by-field equality and hashing from
        /// ValueType.
        /// </summary>
        private struct LayerKey
        {
            public string Building { get; set; }
            public string Level { get; set; }
        }
    }
}
