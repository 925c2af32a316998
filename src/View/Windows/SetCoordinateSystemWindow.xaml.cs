/*
 * Code-behind of the main dialog: takes scroll and error messages from the shared messenger and
 * sends each grid selection change to the view model's command.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using GalaSoft.MvvmLight.Messaging;

using ZwGeoCmdsUI.ViewModel;

namespace ZwGeoCmdsUI.View.Windows
{
	public partial class SetCoordinateSystemWindow : Window
	{
		public SetCoordinateSystemWindow()
		{
			InitializeComponent();
			Messenger.Default.Register<object>(this, "ScrollTable", item => CSGrid.ScrollIntoView(item));
			Messenger.Default.Register<Exception>(this, "ShowError", ex => MessageBox.Show(ex.Message));
			// Removes this window's handlers from the process-wide messenger once the window is
			// closed.
			Closed += (sender, e) => Messenger.Default.Unregister(this);
		}

		private void CSGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			((VM_SetCoordinate)DataContext).CSSelectionChangedCommand.Execute(CSGrid.SelectedItem);
		}
	}
}
