/*
 * Attached string properties on NavigationViewItem, each holding a property path rather than a
 * value. When one is set, a shared callback builds a two-way binding from that path on the item's
 * NavigationItemModel to the item's IsEnabled, to its Visibility, or to the color of its selection
 * indicator.
 */
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;

using CommunityToolkit.WinUI;

using WinClient.Core.Exceptions;
using WinClient.Core.Models;
using WinClient.Presentation.Views.Pages.Main;

namespace WinClient.Presentation.Utilities.Bindings;


public static class NavigationExtensions
{
	/// <summary>
	/// The string value is a binding path into the item's NavigationItemModel, not a boolean.
	/// </summary>
	public static readonly DependencyProperty NavigationItemIsEnabledProperty =
	   DependencyProperty.RegisterAttached(
		   name: "NavigationItemIsEnabled",
		   propertyType: typeof(string),
		   ownerType: typeof(NavigationExtensions),
		   defaultMetadata: new PropertyMetadata(
			   defaultValue: null,
			   propertyChangedCallback: OnNavigationItemChanged));

	public static string GetNavigationItemIsEnabled(DependencyObject obj) => (string)obj.GetValue(NavigationItemIsEnabledProperty);

	public static void SetNavigationItemIsEnabled(DependencyObject obj, string value) => obj.SetValue(NavigationItemIsEnabledProperty, value);


	public static readonly DependencyProperty NavigationItemVisibilityProperty =
	   DependencyProperty.RegisterAttached(
		   name: "NavigationItemVisibility",
		   propertyType: typeof(string),
		   ownerType: typeof(NavigationExtensions),
		   defaultMetadata: new PropertyMetadata(
			   defaultValue: null,
			   propertyChangedCallback: OnNavigationItemChanged));

	public static string GetNavigationItemVisibility(DependencyObject obj) => (string)obj.GetValue(NavigationItemVisibilityProperty);

	public static void SetNavigationItemVisibility(DependencyObject obj, string value) => obj.SetValue(NavigationItemVisibilityProperty, value);


	public static readonly DependencyProperty NavigationItemIndicatorVisibilityProperty =
	   DependencyProperty.RegisterAttached(
		   name: "NavigationItemIndicatorVisibility",
		   propertyType: typeof(string),
		   ownerType: typeof(NavigationExtensions),
		   defaultMetadata: new PropertyMetadata(
			   defaultValue: null,
			   propertyChangedCallback: OnNavigationItemChanged));

	public static string GetNavigationItemIndicatorVisibility(DependencyObject obj) => (string)obj.GetValue(NavigationItemIndicatorVisibilityProperty);

	public static void SetNavigationItemIndicatorVisibility(DependencyObject obj, string value) => obj.SetValue(NavigationItemIndicatorVisibilityProperty, value);



	private static void OnNavigationItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		// A null or non-string value is ignored, so clearing the property leaves any earlier
		// binding in place.
		if (e.NewValue is not string source)
		{
			return;
		}

		// The target must be a NavigationViewItem, and the cast throws otherwise.
		var item = (NavigationViewItem)d;

		DependencyProperty property;
		object dataContext;
		IValueConverter? converter;

		if (e.Property == NavigationItemIsEnabledProperty)
		{
			property = Control.IsEnabledProperty;
			// The item's DataContext must be a NavigationItemModel, because the cast throws for
			// any other object.
			dataContext = (NavigationItemModel)item.DataContext;
			converter = null;
		}
		else if (e.Property == NavigationItemVisibilityProperty)
		{
			var tag = item.Tag?.ToString();
			// The item tagged "Settings" first gets the shell view model's settings menu item as
			// its DataContext. It must sit inside a ShellPage, because of the null-forgiving
			// lookup.
			if (tag == "Settings")
			{
				item.DataContext =
					d.FindAscendant<ShellPage>()!
					.ViewModel.SettingsNavigationMenuItem;
			}

			property = UIElement.VisibilityProperty;
			dataContext = (NavigationItemModel)item.DataContext;
			converter = null;
		}
		else if (e.Property == NavigationItemIndicatorVisibilityProperty)
		{
			// A fresh brush goes into the item's resources under the indicator foreground key, and
			// the binding then targets that brush's Color instead of the item.
			var brush = new SolidColorBrush();

			item.Resources["NavigationViewSelectionIndicatorForeground"] = brush;
			d = brush;

			property = SolidColorBrush.ColorProperty;
			dataContext = (NavigationItemModel)item.DataContext;
			// A true source value gives a white indicator and false gives a transparent one.
			converter = new CommunityToolkit.WinUI.Converters.BoolToObjectConverter
			{
				TrueValue = Colors.White,
				FalseValue = Colors.Transparent
			};
		}
		else
		{
			// Only the three properties above register this callback, so any other property
			// throws.
			throw new BindingTargetMissingException(nameof(e.Property));
		}

		// TwoWay mode writes target changes back into the model through the same path.
		var binding = new Binding
		{
			Source = dataContext,
			Path = new PropertyPath(source),
			Mode = BindingMode.TwoWay,
			Converter = converter
		};

		BindingOperations.SetBinding(d, property, binding);
	}
}
