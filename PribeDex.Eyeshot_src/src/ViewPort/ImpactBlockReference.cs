/*
 * A block reference entity that carries an id, building and level, plus an outlined label that
 * shows and hides with the block and a tag set whose color follows selection. Callers store the
 * original material, color and layer, and the Reset methods copy those values back, so they must
 * be set before a reset.
 */
using System.Drawing;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;

namespace PribeDex.Eyeshot_src.ViewPort
{
  public sealed class ImpactBlockReference : BlockReference
  {
    public string OriginalMaterial { get; set; }
    public Color OriginalColor { get; set; }
    public string OrginalLayerName { get; set; }

    public ImpactTags Tags { get; } = new ImpactTags();

    public override bool Visible
    {
      get => base.Visible;
      set
      {
        base.Visible = value;

        // The label stays null if creating it threw in the constructor, so the check is needed.
        if (null != label)
        {
          label.Visible = value;
        }
      }
    }

    public override bool Selected
    {
      get => base.Selected;
      set
      {
        // Tags are updated first, so the tag text switches color together with the block's
        // selection.
        Tags.Selected = value;
        base.Selected = value;
      }
    }

    public int Id { get; }
    public string Level { get; }
    public string Building { get; }

    readonly OutlinedText label;

    public ImpactBlockReference(int id, string building, string level, double x, double y, double z, string blockName, double rotationAngleInRadians) : base(x, y, z, blockName, 1d, 1d, 1d, rotationAngleInRadians)
    {
      Id = id;
      Building = building;
      Level = level;

      try
      {
        // The label sits at the insertion point with empty text, and if the font or label cannot
        // be created it stays null.
        label = new OutlinedText(x, y, z, string.Empty, new Font("Arial", 8f), Color.White, Color.Black, ContentAlignment.MiddleCenter);
      }
      catch
      {
      }

      // By-layer coloring is the default that ResetMaterial also returns to.
      ColorMethod = colorMethodType.byLayer;
    }

    public void ResetLayer()
    {
      // If OrginalLayerName was never assigned, this writes null.
      LayerName = OrginalLayerName;
    }

    public void ResetMaterial()
    {
      MaterialName = OriginalMaterial;
      Color = OriginalColor;
      ColorMethod = colorMethodType.byLayer;
    }
  }
}
