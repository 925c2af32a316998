using System.Collections.Generic;

using ZwSoft.ZwCAD.DatabaseServices;
using ZwGeoCmdsUI.Utility;
using ZwGeoCmdsUI.View.Windows;

namespace ZwGeoCmdsUI.ViewModel
{
	/// <summary>
	/// Editor of a new projected system, which starts as a copy of the base system; the user sets
	/// its code, name and the geographic system it rests on.
	/// </summary>
	public class VM_NewProjCoordinate : BaseViewModel
	{
		private GeoCoordinateSystem _geographicCS;

		public GeoCoordinateSystem ProjectionCS { get; }
		public List<GeoCoordinateSystem> ListGeographicCS { get; }

		/// <summary>
		/// Choosing a geographic system copies its datum, ellipsoid and prime meridian into
		/// ProjectionCS.
		/// </summary>
		public GeoCoordinateSystem GeographicCS
		{
			get => _geographicCS;
			set
			{
				_geographicCS = value;
				ProjectionCS.Datum = value.Datum;
				ProjectionCS.Ellipsoid = value.Ellipsoid;
				ProjectionCS.Primem = value.Primem;
				RaisePropertyChanged("GeographicCS");
			}
		}

		public VM_NewProjCoordinate(GeoCoordinateSystem projectionCS, List<GeoCoordinateSystem> listGeographicCS)
		{
			ProjectionCS = projectionCS;
			ListGeographicCS = listGeographicCS;
			UI = new NewProjCoordinateWindow { DataContext = this };
		}
	}
}
