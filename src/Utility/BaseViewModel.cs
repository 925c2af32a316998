/*
 * View model that owns a Window; UI must be set before ShowModalWindow or Close is called.
 */
using System.Windows;

using GalaSoft.MvvmLight;

namespace ZwGeoCmdsUI.Utility
{
	public class BaseViewModel : ViewModelBase
	{
		public Window UI { get; set; }

		public bool? ShowModalWindow()
		{
			return UI.ShowDialog();
		}

		public void Close()
		{
			UI.Close();
		}
	}
}
