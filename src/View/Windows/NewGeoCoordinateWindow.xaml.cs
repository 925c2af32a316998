/*
 * Dialog code-behind: OK sets DialogResult true, which closes the modal window so ShowDialog
 * returns true.
 */
using System.Windows;

namespace ZwGeoCmdsUI.View.Windows
{
	public partial class NewGeoCoordinateWindow : Window
	{
		public NewGeoCoordinateWindow()
		{
			InitializeComponent();
		}

		private void OK_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}
	}
}
