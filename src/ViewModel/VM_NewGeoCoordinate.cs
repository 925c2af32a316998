using ZwSoft.ZwCAD.DatabaseServices;
using ZwGeoCmdsUI.Utility;
using ZwGeoCmdsUI.View.Windows;

namespace ZwGeoCmdsUI.ViewModel
{
	/// <summary>
	/// Editor of a new geographic system, which starts as a copy of the base system; the user
	/// sets its code and name.
	/// </summary>
	public class VM_NewGeoCoordinate : BaseViewModel
	{
		public GeoCoordinateSystem GeoCs { get; }

		public VM_NewGeoCoordinate(GeoCoordinateSystem geoCs)
		{
			GeoCs = geoCs;
			UI = new NewGeoCoordinateWindow { DataContext = this };
		}
	}
}
