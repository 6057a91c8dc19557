/*
 * Button with two flags that say whether its go-back and go-forward keys are shown. Both default
 * to true through their metadata and are stored as dependency properties, so bindings and styles
 * can set them.
 */
using System.Windows;
using System.Windows.Controls;

namespace Common.Styles.Buttons
{
	public sealed class TransitionSlideButtons : Button
	{
		private static readonly DependencyProperty IsGoBackKeyVisibleProperty =
			DependencyProperty.Register(nameof(IsGoBackKeyVisible), typeof(bool), typeof(TransitionSlideButtons), new UIPropertyMetadata(true));

		private static readonly DependencyProperty IsGoForwardKeyVisibleProperty =
			DependencyProperty.Register(nameof(IsGoForwardKeyVisible), typeof(bool), typeof(TransitionSlideButtons), new UIPropertyMetadata(true));

		public bool IsGoBackKeyVisible
		{
			get => (bool)GetValue(IsGoBackKeyVisibleProperty);
			set => SetValue(IsGoBackKeyVisibleProperty, value);
		}

		public bool IsGoForwardKeyVisible
		{
			get => (bool)GetValue(IsGoForwardKeyVisibleProperty);
			set => SetValue(IsGoForwardKeyVisibleProperty, value);
		}
	}
}
