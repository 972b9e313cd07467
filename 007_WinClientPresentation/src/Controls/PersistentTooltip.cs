/*
 * Runs a one-shot tooltip animation cycle, driven by the Show dependency property and three
 * storyboards taken from the control template. Setting Show to true starts the show storyboard and
 * at once resets Show to false, so Show acts as a trigger rather than as a lasting state. When the
 * show storyboard completes, the hide storyboard begins, and its completion clears isRunning.
 * Setting Show to false while a cycle is running starts the stop storyboard instead.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;
using WinClient.Core.Exceptions;

namespace WinClient.Presentation.Controls
{
	/// <summary>
	/// Represents a tooltip that is shown by an animation and hidden automatically once it completes.
	/// </summary>
	[TemplatePart(Name = ShowStoryboardPartName, Type = typeof(Storyboard))]
	[TemplatePart(Name = HideStoryboardPartName, Type = typeof(Storyboard))]
	[TemplatePart(Name = StopStoryboardPartName, Type = typeof(Storyboard))]
	public sealed class PersistentTooltip : ContentControl
	{
		public PersistentTooltip()
		{
			DefaultStyleKey = typeof(PersistentTooltip);
			Unloaded       += OnUnloaded;
		}

		public bool Show
		{
			get => (bool)GetValue(ShowProperty);
			set => SetValue(ShowProperty, value);
		}

		protected override void OnApplyTemplate()
		{
			// Detach from the storyboards of any earlier template, so that re-applying the
			// template leaves no handlers on the old instances.
			if (showStoryBoard is not null)
			{
				showStoryBoard.Completed -= ShowStoryBoard_Completed;
			}

			if (hideStoryBoard is not null)
			{
				hideStoryBoard.Completed -= HideStoryBoard_Completed;
			}

			base.OnApplyTemplate();

			showStoryBoard = (Storyboard)GetTemplateChild(ShowStoryboardPartName);
			// All three parts are required and a missing one throws, so every storyboard field is
			// non-null once this method returns.
			TemplateElementMissingException.ThrowIfNull(showStoryBoard, ShowStoryboardPartName, nameof(this.showStoryBoard));

			stopStoryBoard = (Storyboard)GetTemplateChild(StopStoryboardPartName);
			TemplateElementMissingException.ThrowIfNull(stopStoryBoard, StopStoryboardPartName, nameof(this.stopStoryBoard));

			hideStoryBoard = (Storyboard)GetTemplateChild(HideStoryboardPartName);
			TemplateElementMissingException.ThrowIfNull(hideStoryBoard, HideStoryboardPartName, nameof(this.hideStoryBoard));

			showStoryBoard.Completed += ShowStoryBoard_Completed;
			hideStoryBoard.Completed += HideStoryBoard_Completed;

			// Handles a true value that was set while showStoryBoard was still null, which
			// OnShowChanged ignored at the time.
			if (Show)
			{
				ShowTooltip();
			}
		}

		private void ShowStoryBoard_Completed(object sender, object e)
		{
			hideStoryBoard.Begin();
		}

		private void HideStoryBoard_Completed(object sender, object e)
		{
			isRunning = false;
		}

		private void OnUnloaded(object sender, RoutedEventArgs e)
		{
			if (showStoryBoard is not null)
			{
				showStoryBoard.Completed -= ShowStoryBoard_Completed;
			}

			if (hideStoryBoard is not null)
			{
				hideStoryBoard.Completed -= HideStoryBoard_Completed;
			}

			// The constructor is the only place that subscribes this handler, so after an unload
			// the storyboard handlers come back only if OnApplyTemplate runs again.
			Unloaded -= OnUnloaded;
		}

		/// <summary>
		/// A change before the template is applied is picked up when the template is applied.
		/// </summary>
		private static void OnShowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var persistentTooltip = (PersistentTooltip)d;
			if (persistentTooltip.showStoryBoard is null)
			{
				return;
			}

			persistentTooltip.ToggleTooltip();
		}

		private void ShowTooltip()
		{
			// Resetting first lets the next true assignment count as a change. It also re-enters
			// OnShowChanged with false, so if an earlier cycle is still running (isRunning is
			// true), the stop storyboard starts before the show storyboard restarts.
			Show = false;

			showStoryBoard.Begin();

			isRunning = true;
		}

		private void ToggleTooltip()
		{
			if (Show)
			{
				ShowTooltip();
			}
			else
			{
				HideTooltip();
			}
		}

		private void HideTooltip()
		{
			// This only interrupts an active cycle; when nothing is running, a false value has no
			// effect.
			if (isRunning)
			{
				stopStoryBoard.Begin();
			}
		}

		public static readonly DependencyProperty ShowProperty =
			DependencyProperty.Register(
				"Show",
				typeof(bool),
				typeof(PersistentTooltip),
				new PropertyMetadata(false, OnShowChanged));

		private const string      ShowStoryboardPartName = "PART_ShowStoryboard";
		private const string      HideStoryboardPartName = "PART_HideStoryboard";
		private const string      StopStoryboardPartName = "PART_StopStoryboard";
		private       bool        isRunning;
		private       Storyboard  showStoryBoard;
		private       Storyboard  hideStoryBoard;
		private       Storyboard  stopStoryBoard;
	}
}
