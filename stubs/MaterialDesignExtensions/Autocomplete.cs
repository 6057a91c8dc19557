// Stands in for MaterialDesignExtensions (not served here): a plain WPF control holding the
// search text box and the selected item; it shows no suggestions and has no style of its own.
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignExtensions.Controls
{
    public class Autocomplete : ContentControl
    {
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(Autocomplete), new PropertyMetadata(null));

        protected TextBox m_searchTextBox;

        public Autocomplete()
        {
            m_searchTextBox = new TextBox();
            Content = m_searchTextBox;
        }

        public virtual object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }
    }
}
