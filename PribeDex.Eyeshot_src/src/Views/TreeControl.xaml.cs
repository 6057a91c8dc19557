/*
 * Code-behind for a list-based control that stops right-clicks from changing the selection and
 * passes on only double-clicks that land on a list item. It also refreshes command states when its
 * context menu opens.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PribeDex.Eyeshot_src.UI;

namespace PribeDex.Eyeshot_src.Views
{
  /// <summary>
  /// Interaction logic for TreeControl.xaml
  /// </summary>
  public partial class TreeControl : UserControl
  {
    public TreeControl()
    {
      InitializeComponent();
      // Anchors the context menu to this control, so it opens relative to it.
      cmHack.PlacementTarget = this;
    }

    private void DisableRightClickSelection(object sender, MouseButtonEventArgs e)
    {
      e.Handled = true;
    }

    protected override void OnPreviewMouseDoubleClick(MouseButtonEventArgs e)
    {
      base.OnPreviewMouseDoubleClick(e);

      var selectedListBoxItem = Utilities.VisualUpwardSearch<ListBoxItem>(e.OriginalSource as DependencyObject);

      // A double-click on empty space, with no ListBoxItem above the source, is marked handled and
      // goes no further.
      e.Handled = null == selectedListBoxItem;
    }

    private void _listView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
    }

    private void CmHack_OnOpened(object sender, RoutedEventArgs e)
    {
      // Forces a CanExecute re-query so the menu items show their current enabled state.
      CommandManager.InvalidateRequerySuggested();
    }
  }
}
