/*
 * Holds the values of the detail pane as bindable properties. Each setter stores the new value in
 * its backing field and then raises PropertyChanged under the property's name, even when the value
 * is unchanged, so a bound view reloads every property that is set. Nothing here validates or
 * derives values; callers supply each one.
 */
using System.Collections.ObjectModel;

using ZwSoft.ZwCAD.DatabaseServices;
using ZwGeoCmdsUI.Utility;

namespace ZwGeoCmdsUI.ViewModel
{
	/// <summary>
	/// The detail pane of the selected system. InitCSDetail sets the properties one by one on
	/// the same object, so each raises PropertyChanged.
	/// </summary>
	public class VM_CSDetail : BaseViewModel
	{
		private string _name;
		private string _code;
		private string _authName;
		private string _unit;
		private double _unitScale;
		private string _datum;
		private string _primem;
		private string _spheroId;
		private double _longHalfAxis;
		private double _shortHalfAxis;
		private double _oblateness;
		private ObservableCollection<GeoProjectionParameter> _projectionParas;
		private bool _isProjection;
		private string _projection;

		public string Name
		{
			get => _name;
			set
			{
				_name = value;
				// The string passed to RaisePropertyChanged must equal the property name, or
				// bindings to the property are never told of the change.
				RaisePropertyChanged("Name");
			}
		}

		public string Code
		{
			get => _code;
			set
			{
				_code = value;
				RaisePropertyChanged("Code");
			}
		}

		public string AuthName
		{
			get => _authName;
			set
			{
				_authName = value;
				RaisePropertyChanged("AuthName");
			}
		}

		public string Unit
		{
			get => _unit;
			set
			{
				_unit = value;
				RaisePropertyChanged("Unit");
			}
		}

		/// <summary>
		/// This is a plain double with no range check, so zero or negative values are stored and
		/// shown as given.
		/// </summary>
		public double UnitScale
		{
			get => _unitScale;
			set
			{
				_unitScale = value;
				RaisePropertyChanged("UnitScale");
			}
		}

		public string Datum
		{
			get => _datum;
			set
			{
				_datum = value;
				RaisePropertyChanged("Datum");
			}
		}

		public string Primem
		{
			get => _primem;
			set
			{
				_primem = value;
				RaisePropertyChanged("Primem");
			}
		}

		public string SpheroId
		{
			get => _spheroId;
			set
			{
				_spheroId = value;
				RaisePropertyChanged("SpheroId");
			}
		}

		public double LongHalfAxis
		{
			get => _longHalfAxis;
			set
			{
				_longHalfAxis = value;
				RaisePropertyChanged("LongHalfAxis");
			}
		}

		public double ShortHalfAxis
		{
			get => _shortHalfAxis;
			set
			{
				_shortHalfAxis = value;
				RaisePropertyChanged("ShortHalfAxis");
			}
		}

		public double Oblateness
		{
			get => _oblateness;
			set
			{
				_oblateness = value;
				RaisePropertyChanged("Oblateness");
			}
		}

		/// <summary>
		/// Replacing the collection raises PropertyChanged here, while adds and removes inside the
		/// same ObservableCollection are reported only by its own CollectionChanged.
		/// </summary>
		public ObservableCollection<GeoProjectionParameter> ProjectionParas
		{
			get => _projectionParas;
			set
			{
				_projectionParas = value;
				RaisePropertyChanged("ProjectionParas");
			}
		}

		/// <summary>
		/// This value is only stored and announced; nothing in this class ties it to Projection or
		/// ProjectionParas.
		/// </summary>
		public bool IsProjection
		{
			get => _isProjection;
			set
			{
				_isProjection = value;
				RaisePropertyChanged("IsProjection");
			}
		}

		public string Projection
		{
			get => _projection;
			set
			{
				_projection = value;
				RaisePropertyChanged("Projection");
			}
		}
	}
}
