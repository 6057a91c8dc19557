// Stands in for devDept Eyeshot (devDept.Eyeshot): the viewport is a WinForms control that keeps the
// entities, blocks, layers, materials and settings it is given, and draws nothing.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Graphics;

namespace devDept.Eyeshot
{
    public enum actionType { None }

    public enum viewType { Top, Trimetric }

    public enum displayType { }

    public enum edgeColorMethodType { SingleColor, BackgroundColorXor }

    public enum silhouettesDrawingType { Never, Always }

    public enum hiddenLinesColorMethodType { HiddenWithEdges }

    public enum shadowType { RealisticSelective }

    public enum realisticShadowQualityType { High }

    public enum modifierKeys { None, Control, Shift }

    public enum rotationType { Turntable }

    public enum rotationCenterType { TargetPlane }

    public enum zoomStyleType { Dynamic }

    public class DrawSceneParams { }

    public class Layer
    {
        public Layer(string name) => Name = name;

        public string Name { get; }
        public bool Visible { get; set; } = true;
    }

    public class LayerKeyedCollection : List<Layer>
    {
        public new int Add(Layer layer)
        {
            base.Add(layer);
            return Count - 1;
        }

        public void TurnOn(string name) => SetVisible(name, true);
        public void TurnOff(string name) => SetVisible(name, false);

        private void SetVisible(string name, bool visible)
        {
            foreach (var layer in this.Where(l => l.Name == name))
                layer.Visible = visible;
        }
    }

    public class EntityList : List<Entity>
    {
        /// <summary>
        /// This does nothing, whereas Eyeshot recomputes the scene's bounding box here.
        /// </summary>
        public void UpdateBoundingBox() { }
    }

    public class Block
    {
        public Block(string name) => Name = name;

        public string Name { get; }
        public EntityList Entities { get; } = new EntityList();
        public bool IsResolved { get; set; }
    }

    public class Material { }

    public class MaterialKeyedCollection : List<Material> { }

    public class LineTypeKeyedCollection : Dictionary<string, float[]> { }

    public class MouseButton
    {
        /// <summary>
        /// Both arguments are ignored, whereas Eyeshot's MouseButton keeps the button and the
        /// modifier.
        /// </summary>
        public MouseButton(MouseButtons button, modifierKeys modifier) { }
    }

    public class PanSettings
    {
        public MouseButton MouseButton { get; set; }
    }

    public class RotateSettings
    {
        /// <summary>
        /// Every argument is ignored, so the settings keep nothing, whereas Eyeshot stores them.
        /// </summary>
        public RotateSettings(MouseButton mouseButton, double stepFactor, bool enabled, double speed, rotationType rotationMode, rotationCenterType rotationCenter) { }
    }

    public class ZoomSettings
    {
        /// <summary>
        /// Every argument is ignored, whereas Eyeshot's ZoomSettings keeps them.
        /// </summary>
        public ZoomSettings(MouseButton mouseButton, double stepFactor, bool enabled, zoomStyleType style, bool reverse, double speed, Color color) { }
    }

    public class GridSettings
    {
        public bool AlwaysBehind { get; set; }
        public bool AutoSize { get; set; }
        public Color ColorAxisX { get; set; }
        public Color ColorAxisY { get; set; }
        public double Step { get; set; }
        public bool Visible { get; set; }
        public Color MajorLineColor { get; set; }
        public int MajorLinesEvery { get; set; }
    }

    public class DisplayModeSettings
    {
        public Color EdgeColor { get; set; }
        public edgeColorMethodType EdgeColorMethod { get; set; }
        public float EdgeThickness { get; set; }
        public bool ShowEdges { get; set; }
        public bool ShowInternalWires { get; set; }
        public silhouettesDrawingType SilhouettesDrawingMode { get; set; }
        public float SilhouetteThickness { get; set; }
        public hiddenLinesColorMethodType ColorMethod { get; set; }
        public edgeColorMethodType WireColorMethod { get; set; }
        public shadowType ShadowMode { get; set; }
        public bool PlanarReflections { get; set; }
        public realisticShadowQualityType RealisticShadowQuality { get; set; }
        public bool EnvironmentMapping { get; set; }
    }

    public class LightSettings
    {
        public bool Active { get; set; }
        public Color Color { get; set; }
        public devDept.Geometry.Vector3D Direction { get; set; }
        public Color Specular { get; set; }
        public bool Stationary { get; set; }
        public bool YieldShadow { get; set; }
    }

    public class ClippingPlane
    {
        public devDept.Geometry.Plane Plane { get; set; }
        public Color CappingColor { get; set; }
        public bool Active { get; set; }

        /// <summary>
        /// This does nothing, whereas in Eyeshot it ends the interactive clipping-plane edit.
        /// </summary>
        public void Cancel() { }
    }

    /// <summary>An on-screen symbol (view cube, origin, coordinate icon); none is drawn, so none holds a point.</summary>
    public class ViewportSymbol
    {
        public bool Visible { get; set; } = true;

        public bool Contains(Point location) => false;
    }

    public class Viewport
    {
        private readonly Control owner;

        internal Viewport(Control owner) => this.owner = owner;

        public BackgroundSettings Background { get; set; } = new BackgroundSettings();
        public Camera Camera { get; } = new Camera();

        public int[] GetViewFrame() => new[] { 0, 0, owner.Width, owner.Height };
    }

    /// <summary>
    /// Background work: DoWork runs on a worker thread, then WorkCompleted gets the viewport, unless
    /// DoWork failed.
    /// </summary>
    public abstract class WorkUnit
    {
        protected abstract void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs);

        protected virtual void WorkCompleted(ViewportLayout viewportLayout) { }

        protected void UpdateProgress(int value, int maxValue, string text, BackgroundWorker worker, bool forceUpdate = false) =>
            worker?.ReportProgress(maxValue == 0 ? 0 : value * 100 / maxValue, text);

        internal void Run(ViewportLayout viewportLayout)
        {
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += (sender, e) => DoWork(worker, e);
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error == null)
                    WorkCompleted(viewportLayout);
            };
            worker.RunWorkerAsync();
        }
    }

    /// <summary>The viewport control: keeps what it is given and draws nothing.</summary>
    public class ViewportLayout : UserControl
    {
        protected RenderContextBase renderContext = new RenderContextBase();

        public ViewportLayout()
        {
            Viewports = new List<Viewport> { new Viewport(this) };
        }

        public EntityList Entities { get; } = new EntityList();
        public List<Block> Blocks { get; } = new List<Block>();
        public LayerKeyedCollection Layers { get; } = new LayerKeyedCollection();
        public MaterialKeyedCollection Materials { get; } = new MaterialKeyedCollection();
        public LineTypeKeyedCollection LineTypes { get; } = new LineTypeKeyedCollection();
        public List<Viewport> Viewports { get; }
        public int ActiveViewport { get; set; }
        public BackgroundSettings Background => Viewports[0].Background;

        public ClippingPlane ClippingPlane1 { get; } = new ClippingPlane();
        public ClippingPlane ClippingPlane2 { get; } = new ClippingPlane();
        public ClippingPlane ClippingPlane3 { get; } = new ClippingPlane();

        public ViewportSymbol ViewCubeIcon { get; } = new ViewportSymbol();
        public ViewportSymbol OriginSymbol { get; } = new ViewportSymbol();
        public ViewportSymbol CoordinateSystemIcon { get; } = new ViewportSymbol();

        public actionType ActionMode { get; set; }
        public displayType DisplayMode { get; set; }
        public viewType InitialView { get; set; }
        public bool AutoHideLabels { get; set; }
        public bool ShowLabels { get; set; }
        public Color SelectionColor { get; set; }
        public bool ForceHardwareAcceleration { get; set; }
        public antialiasingSamplesNumberType AntiAliasingSamples { get; set; }
        public GridSettings Grid { get; } = new GridSettings();
        public DisplayModeSettings Wireframe { get; } = new DisplayModeSettings();
        public DisplayModeSettings HiddenLines { get; } = new DisplayModeSettings();
        public DisplayModeSettings Shaded { get; } = new DisplayModeSettings();
        public DisplayModeSettings Rendered { get; } = new DisplayModeSettings();
        public LightSettings Light1 { get; } = new LightSettings();
        public LightSettings Light2 { get; } = new LightSettings();
        public LightSettings Light3 { get; } = new LightSettings();
        public LightSettings Light4 { get; } = new LightSettings();
        public PanSettings Pan { get; } = new PanSettings();
        public RotateSettings Rotate { get; set; }
        public ZoomSettings Zoom { get; set; }

        /// <summary>Runs the work unit in the background and hands it this viewport when done.</summary>
        public void StartWork(WorkUnit workUnit) => workUnit.Run(this);

        public void Clear()
        {
            Entities.Clear();
            Blocks.Clear();
            Layers.Clear();
            Materials.Clear();
            LineTypes.Clear();
        }

        /// <summary>
        /// These view calls do nothing, whereas Eyeshot changes the camera, suspends redraws or
        /// draws the frame.
        /// </summary>
        public void ZoomFit() { }
        public void SetView(viewType view) { }
        public void SuspendUpdate(bool suspend) { }
        public void PaintBackBuffer() { }
        public void SwapBuffers() { }
        /// <summary>The viewport as the stand-in shows it: its background colour, with nothing drawn on it.</summary>
        public Bitmap RenderToBitmap(Size size)
        {
            var bitmap = new Bitmap(size.Width, size.Height);
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                graphics.Clear(Background.TopColor);
            return bitmap;
        }

        /// <summary>Nothing is drawn, so nothing is ever under the cursor.</summary>
        public int GetEntityUnderMouseCursor(Point location, bool firstOnly) => -1;
        /// <summary>
        /// This always returns an empty array, whereas Eyeshot returns the indices of the entities
        /// inside or crossing the box.
        /// </summary>
        public int[] GetAllEnclosedEntities(Rectangle box) => new int[0];
        public int[] GetAllCrossingEntities(Rectangle box, bool firstOnly) => new int[0];

        protected virtual void DrawOverlay(DrawSceneParams data) { }

        protected void DrawText(int x, int y, string text, Font font, Color textColor, Color fillColor, ContentAlignment alignment) { }
    }
}
