/*
 * Dialog code-behind whose OK handler sets DialogResult true, ending the modal loop with a true
 * result.
 */
using System.Windows;

namespace ZwGeoCmdsUI.View.Windows
{
	public partial class NewProjCoordinateWindow : Window
	{
		public NewProjCoordinateWindow()
		{
			InitializeComponent();
		}

		private void OK_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}
	}
}
