namespace PrefabPrint.Print.Drawing.Layers {
    /// <summary>
    /// Adds a layer and the button that toggles it to the current canvas.
    /// </summary>
    public interface ICanvasToggleButtonBuilder {

        ICanvasToggleButtonBuilder Build();
    }
}
