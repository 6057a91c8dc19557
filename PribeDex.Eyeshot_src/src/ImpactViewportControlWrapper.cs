using System.Windows.Forms;
using devDept.Graphics;

namespace PribeDex.Eyeshot_src
{
    /// <summary>
    /// The WinForms control that fills itself with one ImpactViewport; WPF hosts it in a
    /// WindowsFormsHost.
    /// </summary>
    public class ImpactViewportControlWrapper : UserControl
    {
        public ImpactViewportControlWrapper(antialiasingSamplesNumberType? antialiasingSamplesNumberType)
        {
            ImpactViewport = new ImpactViewport { Dock = DockStyle.Fill };

            // Without a value the viewport keeps its own antialiasing setting.
            if (antialiasingSamplesNumberType.HasValue)
            {
                ImpactViewport.AntiAliasingSamples = antialiasingSamplesNumberType.Value;
            }

            Controls.Add(ImpactViewport);
        }

        public ImpactViewport ImpactViewport { get; }
    }
}
