/*
 * Code-behind for the viewport host, which anchors its context menu to itself and re-queries
 * command enablement each time that menu opens.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PribeDex.Eyeshot_src.Views
{
  /// <summary>
  /// Interaction logic for ViewPortControl.xaml
  /// </summary>
  public partial class ViewPortControl : UserControl
  {
    public ViewPortControl()
    {
      InitializeComponent();
      cmHack.PlacementTarget = this;
    }

    private void CmHack_OnOpened(object sender, RoutedEventArgs e)
    {      
      CommandManager.InvalidateRequerySuggested();
    }
  }
}
