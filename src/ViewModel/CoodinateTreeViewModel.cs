/*
 * Tree node with names and a coordinate system; its Children collection starts empty, has no
 * setter and can only be filled in place.
 */
using System.Collections.ObjectModel;

using ZwSoft.ZwCAD.DatabaseServices;

namespace ZwGeoCmdsUI.ViewModel
{
	public class CoodinateTreeViewModel
	{
		public string Name { get; set; }
		public string DisplayName { get; set; }
		public GeoCoordinateSystem CSInfo { get; set; }
		public ObservableCollection<CoodinateTreeViewModel> Children { get; } = new ObservableCollection<CoodinateTreeViewModel>();
	}
}
