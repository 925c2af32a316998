using System.Collections.Generic;
using System.Collections.ObjectModel;

using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Runtime;
using ZwGeoCmdsUI.ViewModel;

namespace ZwGeoCmdsUI
{
	/// <summary>
	/// The commands that the host calls.
	/// </summary>
	public class GeoCommands
	{
		[CommandMethod("GEOSETCS")]
		public void SetCoordinateSystem()
		{
			var vm = new VM_SetCoordinate();
			InitGeographicCS(vm);
			vm.ShowModalWindow();
		}

		/// <summary>
		/// Fills the list of geographic systems that the projected editor offers.
		/// </summary>
		public static void InitGeographicCS(VM_SetCoordinate vm)
		{
			vm.m_listGeographicCS = new List<GeoCoordinateSystem>();
			foreach (var cat in GeoCoordinateSystemCategory.createAll())
			{
				vm.InitGeographicCSList(new ObservableCollection<CoodinateTreeViewModel>(vm.ConvertCategoryToTree(cat)));
			}
		}
	}
}
