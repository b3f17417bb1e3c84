/*
 * Code-behind for a progress dialog that a grip resizes inside a container. The dialog stays
 * between Dialog's min/max and the container's size less its margins. Height changes go through
 * the Details element, and width changes go through Dialog.Width. When the container is resized,
 * the dialog shrinks if it no longer fits. The Protocol and Details toggle buttons are kept
 * mutually exclusive, and StatusButton is checked while either of them is on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for ProgressReportView.xaml
    /// </summary>
    public partial class ProgressReportView : BaseView<IProgressReportViewModel>
    {
        public ProgressReportView(IProgressReportViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        private void ResizeGrip_DragDelta(object sender, DragDeltaEventArgs e)
        {
            double containerHeight = Container.ActualHeight, containerWidth = Container.ActualWidth,
                dialogHeight = Dialog.ActualHeight, dialogWidth = Dialog.ActualWidth;
            Thickness margin = Dialog.Margin;
            // Minimums are floored at 0; e.g. container 600 high, margins 20 top and bottom, and
            // MaxHeight infinite give maxHeight 560.
            double minHeight = Math.Max(0, Dialog.MinHeight),
                minWidth = Math.Max(0, Dialog.MinWidth),
                maxHeight = Math.Min(containerHeight - margin.Top - margin.Bottom, Dialog.MaxHeight),
                maxWidth = Math.Min(containerWidth - margin.Left - margin.Right, Dialog.MaxWidth);
            double newDialogHeight = dialogHeight + e.VerticalChange, newDialogWidth = dialogWidth + e.HorizontalChange;

            // The comparisons are strict, so a new height exactly equal to a limit matches none of
            // the three branches and nothing changes.
            if (newDialogHeight > minHeight && newDialogHeight < maxHeight)
            {
                Details.Height = Details.ActualHeight + e.VerticalChange;
            }
            if (newDialogHeight < minHeight)
            {
                // E.g. minHeight 200, dialog 210, drag −30: new height 180, Max(0, 180−200−30) =
                // 0, so Details keeps its height.
                Details.Height = Details.ActualHeight + Math.Max(0, newDialogHeight - minHeight + e.VerticalChange);
            }
            if (newDialogHeight > maxHeight)
            {
                // E.g. maxHeight 560, dialog 550, drag +30: new height 580, Max(0, 560−580+30) =
                // 10, so Details grows by 10 and the dialog reaches 560.
                Details.Height = Details.ActualHeight + Math.Max(0, maxHeight - newDialogHeight + e.VerticalChange);
            }

            if (newDialogWidth > minWidth && newDialogWidth < maxWidth)
            {
                // Width is set on Dialog itself, using the same three-case limits as the height.
                Dialog.Width = dialogWidth + e.HorizontalChange;
            }
            if (newDialogWidth < minWidth)
            {
                Dialog.Width = dialogWidth + Math.Max(0, newDialogWidth - minWidth + e.HorizontalChange);
            }
            if (newDialogWidth > maxWidth)
            {
                Dialog.Width = dialogWidth + Math.Max(0, maxWidth - newDialogWidth + e.HorizontalChange);
            }
            // Marking the drag handled stops the DragDelta from routing further up.
            e.Handled = true;
        }

        private void Container_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            double containerHeight = Container.ActualHeight, containerWidth = Container.ActualWidth,
                dialogHeight = Dialog.ActualHeight, dialogWidth = Dialog.ActualWidth;
            Thickness margin = Dialog.Margin;
            double maxHeight = Math.Min(containerHeight - margin.Top - margin.Bottom, Dialog.MaxHeight),
                maxWidth = Math.Min(containerWidth - margin.Left - margin.Right, Dialog.MaxWidth);

            if (dialogHeight > maxHeight)
            {
                // E.g. dialog 700 high with maxHeight 560: Details shrinks by 140, floored at 0.
                Details.Height = Math.Max(0, Details.ActualHeight - (dialogHeight - maxHeight));
            }
            if (dialogWidth > maxWidth)
            {
                // Unlike the height, the width is clamped straight to the limit.
                Dialog.Width = maxWidth;
            }
        }

        private void ProtocolButton_Click(object sender, RoutedEventArgs e)
        {
            if (ProtocolButton.IsChecked.Value)
            {
                // Turning Protocol on turns Details off; if Details was already off, StatusButton
                // is switched on instead.
                if (DetailsButton.IsChecked == true)
                {
                    DetailsButton.IsChecked = false;
                }
                else
                {
                    StatusButton.IsChecked = true;
                }
            }
            else if (DetailsButton.IsChecked == false || (DetailsButton.IsChecked == null))
            {
                StatusButton.IsChecked = false;
            }
        }

        private void DetailsButton_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors ProtocolButton_Click with the two buttons' roles swapped.
            if (DetailsButton.IsChecked.Value)
            {
                if (ProtocolButton.IsChecked == true)
                {
                    ProtocolButton.IsChecked = false;
                }
                else
                {
                    StatusButton.IsChecked = true;
                }
            }
            else if (ProtocolButton.IsChecked == false || (ProtocolButton.IsChecked == null))
            {
                StatusButton.IsChecked = false;
            }
        }
	}
}
