/*
 * User control exposing a header text, a unit text and a uniform corner radius as dependency
 * properties for binding. No metadata is given, so until they are set the two strings are null and
 * the radius is 0.
 */
using System.Windows;
using System.Windows.Controls;

namespace Common.Styles.Card
{
	public sealed class SharedUnitCard : UserControl
	{
		public static readonly DependencyProperty HeaderProperty =
			DependencyProperty.Register(nameof(Header), typeof(string), typeof(SharedUnitCard), null);

		public static readonly DependencyProperty UniformCornerRadiusProperty =
			DependencyProperty.Register(nameof(UniformCornerRadius), typeof(int), typeof(SharedUnitCard), null);

		public static readonly DependencyProperty UnitProperty =
			DependencyProperty.Register(nameof(Unit), typeof(string), typeof(SharedUnitCard), null);

		public string Header
		{
			get => (string)GetValue(HeaderProperty);
			set => SetValue(HeaderProperty, value);
		}

		public int UniformCornerRadius
		{
			get => (int)GetValue(UniformCornerRadiusProperty);
			set => SetValue(UniformCornerRadiusProperty, value);
		}

		public string Unit
		{
			get => (string)GetValue(UnitProperty);
			set => SetValue(UnitProperty, value);
		}
	}
}
