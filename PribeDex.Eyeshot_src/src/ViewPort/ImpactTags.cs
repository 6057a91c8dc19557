/*
 * Groups text entities tied to one block, sets their color by entity and their layer all at once,
 * and on selection turns them a highlight color, remembering the first tag's color so it can be
 * restored on deselect.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot.Entities;

namespace PribeDex.Eyeshot_src.ViewPort
{
  public class ImpactTags
  {
    public Color? UnselectedColor { get; set; }

    private readonly List<Text> tagList = new List<Text>();

    public void Add(Text text)
    {
      text.ColorMethod = colorMethodType.byEntity;
      tagList.Add(text);
    }

    public string LayerName { set => tagList.ForEach(x => x.LayerName = value); }

    public List<Text> GetTags()
    {
      return new List<Text>(tagList);
    }

    public bool Selected
    {
      set
      {
        if (value)
        {
          // With no tags, the remembered color falls back to black.
          UnselectedColor = tagList.FirstOrDefault()?.Color ?? Color.Black;
          tagList.ForEach(x => x.Color = Color.FromArgb(0, 103, 203));
        }
        else
        {
          tagList.ForEach(x => x.Color = UnselectedColor ?? Color.Black);
        }
      }
    }
  }
}
