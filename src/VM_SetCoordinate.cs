/*
 * Backs the set-coordinate-system dialog. It loads coordinate systems into CoordinateSystems and
 * filters them through the default collection view whenever the type, category, unit or search
 * properties change. Details of the selected system are shown through CSDetail. Each constructor
 * builds the window and fills the list, either from all categories or only with systems found for
 * a longitude/latitude point. It then selects the first row, switches to the system already stored
 * in the drawing's geolocation data, and reads the drawing's insertion units. On OK, unless
 * IsSelectCS is set, it writes the units and a new GeoLocationData for the chosen system into
 * model space in one transaction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;

using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;

using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwGeoCmdsUI.Utility;
using ZwGeoCmdsUI.Model;
using ZwGeoCmdsUI.Properties;
using ZwGeoCmdsUI.View.Windows;


namespace ZwGeoCmdsUI.ViewModel
{
	/// <summary>
	/// Filter state lives in the Text* properties, and each of their setters calls Refresh, so
	/// assigning any of them re-filters the list at once.
	/// </summary>
	public class VM_SetCoordinate : BaseViewModel
	{
		private const double USSurveyFeetToMeter = 1200.0 / 3937;

		private const double kMmPerInch = 25.4;

		/// <summary>
		/// These texts stay until a constructor finds the drawing's system, or finds its units in
		/// the unit table.
		/// </summary>
		private string _currentCSName = ZwGeoCmdsUIRes.IDS_GEO_CURRENT_CS_NOT_DEFINED;
		private string _currentUnitsName = ZwGeoCmdsUIRes.IDS_GEO_CURRENT_UNIT_NOT_DEFINED;
		private string _textSearch;
		/// <summary>
		/// This starts at the enum's default value. Both Init methods then set TextType to kUnknown
		/// explicitly, which also builds the category list.
		/// </summary>
		private GeoCSType _textType;
		private string _textCategory = ZwGeoCmdsUIRes.IDS_GEO_TYPE_ALL;
		private string _textUnit = ZwGeoCmdsUIRes.IDS_GEO_TYPE_ALL;
		private bool _isNoCSSelected = true;
        private bool _isNoCSFound = false;

        private bool _showPopup = false;
        private VM_CSDetail _csDetail;

		public ObservableCollection<CSDataGridModel> CoordinateSystems { get; set; } = new ObservableCollection<CSDataGridModel>();
		/// <summary>
		/// WPF returns the same default view for a given collection instance, so the filter set in
		/// Refresh stays on it. Replacing CoordinateSystems yields a different view that has no
		/// filter.
		/// </summary>
		public ICollectionView CSCollectionView
		{
			get
			{
				return CollectionViewSource.GetDefaultView(CoordinateSystems);
			}
		}

		/// <summary>
		/// This is null when no row is selected. CommandOK uses it to decide both what to write and
		/// the dialog result.
		/// </summary>
		public GeoCoordinateSystem CurrentCSInfo;
		public bool IsSelectCS { get; set; }
		/// <summary>
		/// Only the point constructor sets this and the two Select* values.
		/// </summary>
		public bool IsSelectByPoint { get; } = false;
		public double SelectLongitude { get; }
		public double SelectLatitude { get; }

		public List<GeoCoordinateSystem> m_listGeographicCS { get; set; }

		/// <summary>
		/// Rebuilds the filter as four tests that must all pass, then re-applies it, moves the
		/// current item to the first visible row and updates IsNoCSFound. Example: with TextType
		/// kGeographic, category and unit at the all entry, and TextSearch "84", a geographic row
		/// passes if its code or name contains "84" in any case, while a projected row fails at the
		/// type test.
		/// </summary>
		public void Refresh()
		{
			CSCollectionView.Filter = e =>
			{
				var cs = (CSDataGridModel)e;
				// kUnknown matches either type, because only the two explicit types are tested.
				if (TextType.Equals(GeoCSType.kRectangular) && cs.Type != GeoCSType.kRectangular)
					return false;
				else if (TextType.Equals(GeoCSType.kGeographic) && cs.Type != GeoCSType.kGeographic)
					return false;
				else if (!TextCategory.Equals(ZwGeoCmdsUIRes.IDS_GEO_TYPE_ALL) && !cs.Category.Equals(TextCategory, StringComparison.OrdinalIgnoreCase))
					return false;
				else if (!TextUnit.Equals(ZwGeoCmdsUIRes.IDS_GEO_TYPE_ALL) && !cs.Unit.Equals(TextUnit, StringComparison.OrdinalIgnoreCase))
					return false;
				else if (!string.IsNullOrEmpty(TextSearch) && !cs.Code.ToLower().Contains(TextSearch.ToLower()) && !cs.Name.ToLower().Contains(TextSearch.ToLower()))
					return false;
				else
					return true;
			};

            CSCollectionView.Refresh();
			CSCollectionView.MoveCurrentToFirst();

			if (CSCollectionView.CurrentItem != null)
			{
				// The window receives the first visible row so it can scroll to it. Nothing is
				// sent when the filter hides every row.
				Messenger.Default.Send(CSCollectionView.CurrentItem, "ScrollTable");
			}
            
            // This counts the filtered view rather than CoordinateSystems, so it reflects what the
            // grid shows.
            if (CSCollectionView.Cast<object>().Count() == 0)
            {
                IsNoCSFound = true;
            }
            else
            {
                IsNoCSFound = false;
            }
		}

		/// <summary>
		/// Maps each type choice to its display text, with kUnknown standing for all types.
		/// </summary>
		public Dictionary<GeoCSType, string> ListType { get; set; }

		public ObservableCollection<string> ListCategory { get; set; }

		/// <summary>
		/// Holds the distinct unit strings of the loaded systems, sorted, with the all entry
		/// inserted at index 0.
		/// </summary>
		public List<string> ListUnit { get; set; }

		/// <summary>
		/// CommandOK uses this table to map CurrentUnitsName back to a unit code.
		/// </summary>
		public List<UnitsModel> ListUnitValues { get; set; }
		public string TextSearch
		{
			get
			{
				return _textSearch;
			}
			set
			{
				_textSearch = value;
				Refresh();
				RaisePropertyChanged("TextSearch");
			}
		}

        public bool IsNoCSFound
        {
            get { return _isNoCSFound; }
            set
            {
                _isNoCSFound = value;
                RaisePropertyChanged("IsNoCSFound");
            }
        }

		public bool IsNoCSSelected
		{
			get
			{
				return _isNoCSSelected;
			}
			set
			{
				_isNoCSSelected = value;
				RaisePropertyChanged("IsNoCSSelected");
			}
		}

		/// <summary>
		/// Rebuilds ListCategory from the loaded rows of the chosen type, or from all rows for
		/// kUnknown, skipping empty categories, then resets TextCategory to the all entry.
		/// ListCategory must exist and CoordinateSystems must be filled before the first
		/// assignment, as both Init methods arrange.
		/// </summary>
		public GeoCSType TextType
		{
			get
			{
				return _textType;
			}
			set
			{
				_textType = value;
				ListCategory.Clear();
				List<string> categories = new List<string>();
				if (_textType == GeoCSType.kUnknown)
				{
					categories = CoordinateSystems.Where(cs => cs.Category != string.Empty).
						Select(cs => cs.Category).Distinct().ToList();
				}
				else
				{
					categories = CoordinateSystems.Where(cs => cs.Type == TextType && cs.Category != string.Empty).
						Select(cs => cs.Category).Distinct().ToList();
				}
				// Sorting happens before the all entry is inserted, so that entry stays first.
				categories.Sort();
				foreach (var category in categories)
				{
					ListCategory.Add(category);
				}
				ListCategory.Insert(0, ZwGeoCmdsUIRes.IDS_GEO_TYPE_ALL);
				// Assigning TextCategory runs a Refresh of its own before the one below.
				TextCategory = ListCategory[0];
				Refresh();
				RaisePropertyChanged("TextType");
			}
		}

		public string TextCategory
		{
			get
			{
				return _textCategory;
			}
			set
			{
				_textCategory = value;
				Refresh();
				RaisePropertyChanged("TextCategory");
			}
		}

		public string TextUnit
		{
			get
			{
				return _textUnit;
			}
			set
			{
				_textUnit = value;
				Refresh();
				RaisePropertyChanged("TextUnit");
			}
		}
		/// <summary>
		/// CommandOK looks this name up by exact match in ListUnitValues. A name with no match
		/// writes Undefined units.
		/// </summary>
		public string CurrentUnitsName
		{
			get
			{
				return _currentUnitsName;
			}
			set
			{
				_currentUnitsName = value;
				RaisePropertyChanged("CurrentUnitsName");
			}
		}

		public string CurrentCSName
		{
			get
			{
				return _currentCSName;
			}
			set
			{
				_currentCSName = value;
				RaisePropertyChanged("CurrentCSName");
			}
		}

		public bool ShowPopup
		{
			get
			{
				return _showPopup;
			}
			set
			{
				_showPopup = value;
				RaisePropertyChanged("ShowPopup");
			}
		}

		public VM_CSDetail CSDetail
		{
			get => _csDetail;
			set
			{
				_csDetail = value;
				RaisePropertyChanged("CSDetail");
			}
		}

		#region Command Actions
		/// <summary>
		/// Each read of a command property creates a new BaseCommand wrapping its handler.
		/// </summary>
		public BaseCommand CSSelectionChangedCommand
		{
			get
			{
				return new BaseCommand(CS_SelectionChange);
			}
		}

		/// <summary>
		/// A null item clears the selection. An item whose code GeoCoordinateSystem.Create cannot
		/// resolve causes an early return, leaving the previous selection and details in place.
		/// </summary>
		public void CS_SelectionChange(object sender)
		{
			var selectedItem = (CSDataGridModel)sender;

			if (selectedItem == null)
			{
				CurrentCSInfo = null;
				IsNoCSSelected = true;
			}
			else
			{
				GeoCoordinateSystem csinfo = GeoCoordinateSystem.Create(selectedItem.Code);
				if (csinfo == null)
					return;
				CurrentCSInfo = csinfo;
				InitCSDetail(CurrentCSInfo);
				IsNoCSSelected = false;
			}
		}

		public BaseCommand CommandNewCSPopup
		{
			get
			{
				return new BaseCommand(CommandNewCSPopup_Execute);
			}
		}

		public void CommandNewCSPopup_Execute(object sender)
		{
            ShowPopup = true;

		}


		public BaseCommand CommandOK
		{
			get
			{
				return new BaseCommand(CommandOK_Execute);
			}
		}

		/// <summary>
		/// When IsSelectCS is set, nothing is written and the dialog result only reports whether a
		/// system is selected.
		/// </summary>
		public void CommandOK_Execute(object sender)
		{
			var window = UI as SetCoordinateSystemWindow;

			if (CurrentCSInfo != null && !IsSelectCS)
			{
				var db = Application.DocumentManager.MdiActiveDocument.Database;
				using (var tr = db.TransactionManager.StartTransaction())
				{
					// Units are assigned before the geolocation check, so they are set even when
					// the stored system already matches and the method returns early.
					var unitInfo = ListUnitValues.FirstOrDefault(item => item.Name.Equals(CurrentUnitsName));
					if (unitInfo != null)
					{
                        db.Insunits = unitInfo.UnitCode;
					}
					else
					{
                        db.Insunits = UnitsValue.Undefined;
					}

					ObjectId geoid = GeoLocationData.GetGeoDataObjId(db);
					if (!geoid.IsNull)
					{
						var geodata = (GeoLocationData)tr.GetObject(geoid, OpenMode.ForRead);
						// If the same system is already stored, the transaction commits and the
						// dialog closes with success, without creating new geolocation data.
						if (geodata != null && geodata.CoordinateSystem == CurrentCSInfo.Id)
						{
							window.DialogResult = true;
							tr.Commit();
							Close();
							return;
						}
					}

					BlockTable blkTbl = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
					BlockTableRecord modelSpace = (BlockTableRecord)tr.GetObject(blkTbl[BlockTableRecord.ModelSpace], OpenMode.ForRead);
					// New geolocation data is attached to model space, and its horizontal and
					// vertical units follow the insertion units just written.
					using (var geodata = new GeoLocationData())
					{
						geodata.BlockId = modelSpace.Id;
						geodata.CoordinateSystem = CurrentCSInfo.Id;
                        geodata.HorizontalUnits = geodata.VerticalUnits = db.Insunits;
						if (CurrentCSInfo.Type == GeoCSType.kRectangular)
						{
							geodata.DesignPoint = geodata.DesignPoint / geodata.VerticalUnitsScale;
						}
						// The matrix is updated after units and design point are set. The object
						// is then posted to the database and registered with the transaction
						// before Commit.
						geodata.UpdateTransformationMatrix();
						geodata.postToDb();
						tr.AddNewlyCreatedDBObject(geodata, true);
					}
					tr.Commit();

					// These run only after Commit, once the new geolocation object is in the
					// database.
					ZwGeoManaged.ZwGeoCRSManaged.AddReactor();
					ZwGeoManaged.ZwGeoCRSManaged.UpdateCRSandMap(true);
				}
			}
			// This is reached when IsSelectCS is set or no system is selected, and is true only
			// when one is selected.
			window.DialogResult = CurrentCSInfo != null;
			Close();
		}


		public BaseCommand CommandCancel
		{
			get
			{
				return new BaseCommand(CommandCancel_Execute);
			}
		}

		public void CommandCancel_Execute(object sender)
		{
			var window = UI as SetCoordinateSystemWindow;
			window.DialogResult = false;
			Close();
		}


		public BaseCommand CommandHelp
		{
			get
			{
				return new BaseCommand(CommandHelp_Execute);
			}
		}

		private void CommandHelp_Execute(object sender)
		{
			Application.InvokeHelp(null, null);
		}

		public BaseCommand CommandNewCS
		{
			get
			{
				return new BaseCommand(CommandNewCS_Execute);
			}
		}

		/// <summary>
		/// The command parameter picks the editor. Exactly "Geograph" opens the geographic editor
		/// seeded with GCS_WGS_1984. Any other value, null included, opens the projected editor
		/// seeded with the Web Mercator auxiliary-sphere system. A new system is added to the
		/// custom list only when the editor returns true.
		/// </summary>
		public void CommandNewCS_Execute(object sender)
		{
			var csType = sender as string;
			if (csType == "Geograph")
			{
				GeoCoordinateSystem csInfo = GeoCoordinateSystem.Create("GCS_WGS_1984");
				if (csInfo != null)
				{
					VM_NewGeoCoordinate vm_geo = new VM_NewGeoCoordinate(csInfo);
					bool? result = vm_geo.ShowModalWindow();
					if (result.Value == true)
					{
						vm_geo.GeoCs.AddToCustomCoordinate();
					}
				}
			}
			else
			{
				GeoCoordinateSystem csInfo = GeoCoordinateSystem.Create("WGS_1984_Web_Mercator_Auxiliary_Sphere");
				if (csInfo != null)
				{
					// The projected editor is given m_listGeographicCS, which must be filled
					// beforehand; this class never assigns it.
					VM_NewProjCoordinate vm_proj = new VM_NewProjCoordinate(csInfo, m_listGeographicCS);
					bool? result = vm_proj.ShowModalWindow();
					if (result.Value == true)
					{
						vm_proj.ProjectionCS.AddToCustomCoordinate();
					}
				}
			}

		}

		public BaseCommand CommandImportCS
		{
			get
			{
				return new BaseCommand(CommandImportCS_Execute);
			}
		}

		/// <summary>
		/// The whole .prj text is passed to GeoCoordinateSystem.Create, and if that yields null
		/// nothing is added. Cancelling the file dialog does nothing.
		/// </summary>
		public void CommandImportCS_Execute(object sender)
		{
			var dialog = new OpenFileDialog { Filter = "Coordinate system (*.prj)|*.prj" };
			if (dialog.ShowDialog() == true)
			{
				GeoCoordinateSystem csInfo = GeoCoordinateSystem.Create(File.ReadAllText(dialog.FileName));
				if (csInfo != null)
				{
					csInfo.AddToCustomCoordinate();
				}
			}
		}

		#endregion

		/// <summary>
		/// Loads every system and selects the first one. If the drawing already has geolocation
		/// data, that system is selected instead. Errors while reading it are sent to the window,
		/// which shows them, and the dialog still opens.
		/// </summary>
		public VM_SetCoordinate(bool isSelectCS = false)
		{
			IsSelectCS = isSelectCS;

			var win = new SetCoordinateSystemWindow();
			UI = win;
			win.DataContext = this;

			CSDetail = new VM_CSDetail();

			CoordinateSystems = new ObservableCollection<CSDataGridModel>();

			InitCoordinateSystem();

			// The first row is selected first, so details are filled even when the drawing has no
			// geolocation data or its system is not listed.
			CS_SelectionChange(CoordinateSystems.Count > 0 ? CoordinateSystems[0] : null);

			var db = Application.DocumentManager.MdiActiveDocument.Database;
			using (var tr = db.TransactionManager.StartTransaction())
			{
				var geoId = GeoLocationData.GetGeoDataObjId(db);
				if (!geoId.IsNull)
				{
					try
					{
						var geoData = (GeoLocationData)tr.GetObject(geoId, OpenMode.ForRead);
						var csInfo = GeoCoordinateSystem.Create(geoData.CoordinateSystem);
						if (csInfo != null)
						{
							CurrentCSName = csInfo.Name;
							// Matching is by display name, and the first row with that name wins.
							var item = CoordinateSystems.Where(cs => cs.Name == CurrentCSName).FirstOrDefault();
							if (item != null)
							{
								CSCollectionView.MoveCurrentTo(item);
								Messenger.Default.Send<object>(item, "ScrollTable");
								CS_SelectionChange(item);
							}
						}
					}
					catch (Exception ex)
					{
						Messenger.Default.Send(ex, "ShowError");
					}
				}

				// Units missing from g_dicUnits leave the not-defined text in CurrentUnitsName.
				var unit = db.Insunits;
				if (UnitsModel.g_dicUnits.ContainsKey(unit))
				{
					CurrentUnitsName = UnitsModel.g_dicUnits[unit].Name;
				}
			}
		}

		/// <summary>
		/// Lists only the systems returned for the given point, with X as longitude and Y as
		/// latitude. It also sets IsSelectCS, so CommandOK never writes to the drawing. The
		/// remaining steps mirror the other constructor.
		/// </summary>
		public VM_SetCoordinate(double longitude, double latitude)
		{
			IsSelectCS = true;
			IsSelectByPoint = true;
			SelectLongitude = longitude;
			SelectLatitude = latitude;
			var win = new SetCoordinateSystemWindow();
			UI = win;
			win.DataContext = this;

			CSDetail = new VM_CSDetail();

			CoordinateSystems = new ObservableCollection<CSDataGridModel>();

			InitCoordinateSystemByPoint(new Point3d(longitude,latitude,0));

			CS_SelectionChange(CoordinateSystems.Count > 0 ? CoordinateSystems[0] : null);

			var db = Application.DocumentManager.MdiActiveDocument.Database;
			using (var tr = db.TransactionManager.StartTransaction())
			{
				var geoId = GeoLocationData.GetGeoDataObjId(db);
				if (!geoId.IsNull)
				{
					try
					{
						var geoData = (GeoLocationData)tr.GetObject(geoId, OpenMode.ForRead);
						var csInfo = GeoCoordinateSystem.Create(geoData.CoordinateSystem);
						if (csInfo != null)
						{
							CurrentCSName = csInfo.Name;
							var item = CoordinateSystems.Where(cs => cs.Name == CurrentCSName).FirstOrDefault();
							if (item != null)
							{
								CSCollectionView.MoveCurrentTo(item);
								Messenger.Default.Send<object>(item, "ScrollTable");
								CS_SelectionChange(item);
							}
						}
					}
					catch (Exception ex)
					{
						Messenger.Default.Send(ex, "ShowError");
					}
				}

				var unit = db.Insunits;
				if (UnitsModel.g_dicUnits.ContainsKey(unit))
				{
					CurrentUnitsName = UnitsModel.g_dicUnits[unit].Name;
				}
			}
		}

		/// <summary>
		/// Produces the same output as InitCoordinateSystem, but from CreateAll(point). Here
		/// ListUnit is completed before TextType is set.
		/// </summary>
		private void InitCoordinateSystemByPoint(Point3d point)
		{
			ListType = new Dictionary<GeoCSType, string>()
				{
					{GeoCSType.kUnknown,ZwGeoCmdsUIRes.IDS_GEO_TYPE_ALL },
					{GeoCSType.kGeographic,ZwGeoCmdsUIRes.IDS_GEO_CS_TYPE_GEOGRAPHIC },
					{GeoCSType.kRectangular,ZwGeoCmdsUIRes.IDS_GEO_CS_TYPE_PROJECTED }
				};
			ListCategory = new ObservableCollection<string>();
			ListUnit = new List<string>();

			var csArray = GeoCoordinateSystem.CreateAll(point);

			for (int i = 0; i < csArray.Length; i++)
			{
				GeoCoordinateSystem csInfo = csArray[i];

				var csmodel = new CSDataGridModel
				{
					Name = csInfo.Name,
					Code = csInfo.Id,
					Category = csInfo.CatMajor,
					AuthName = csInfo.AuthName,
					Type = csInfo.Type,
					Unit = csInfo.StringUnit,
					Datum = csInfo.Datum.desc
				};
				CoordinateSystems.Add(csmodel);
				// Units are collected without duplicates. For example, Meter, Foot, Meter becomes
				// Foot, Meter after sorting, with the all entry then put in front.
				if (!string.IsNullOrEmpty(csmodel.Unit) && !ListUnit.Contains(csmodel.Unit))
				{
					ListUnit.Add(csmodel.Unit);
				}
			}

			ListUnit.Sort();
			ListUnit.Insert(0, ZwGeoCmdsUIRes.IDS_GEO_TYPE_ALL);
			TextType = GeoCSType.kUnknown;

			ListUnitValues = UnitsModel.g_ListUnits;
		}

		/// <summary>
		/// Walks every category and every system in it. Rows are not deduplicated, so a system
		/// listed in several categories appears once per listing.
		/// </summary>
		public void InitCoordinateSystem()
		{
			ListType = new Dictionary<GeoCSType, string>()
				{
					{GeoCSType.kUnknown,ZwGeoCmdsUIRes.IDS_GEO_TYPE_ALL },
					{GeoCSType.kGeographic,ZwGeoCmdsUIRes.IDS_GEO_CS_TYPE_GEOGRAPHIC },
					{GeoCSType.kRectangular,ZwGeoCmdsUIRes.IDS_GEO_CS_TYPE_PROJECTED }
				};
			ListCategory = new ObservableCollection<string>();
			ListUnit = new List<string>();

			var catArray = GeoCoordinateSystemCategory.createAll();

			foreach (var cat in catArray)
			{
				for (int i = 0, count = cat.NumOfCoordinateSystem(); i < count; i++)
				{
					GeoCoordinateSystem csInfo = cat.getCoordinateSystemAt(i);

					var csmodel = new CSDataGridModel
					{
						Name = csInfo.Name,
						Code = csInfo.Id,
						Category = csInfo.CatMajor,
						AuthName = csInfo.AuthName,
						Type = csInfo.Type,
						Unit = csInfo.StringUnit,
						Datum = csInfo.Datum.desc
					};
					CoordinateSystems.Add(csmodel);
					if (!string.IsNullOrEmpty(csmodel.Unit) && !ListUnit.Contains(csmodel.Unit))
					{
						ListUnit.Add(csmodel.Unit);
					}
				}
			}
			// TextType is set before ListUnit is sorted. That setter reads CoordinateSystems and
			// ListCategory, not ListUnit, so this order does not change the category list.
			TextType = GeoCSType.kUnknown;
			ListUnit.Sort();
			ListUnit.Insert(0, ZwGeoCmdsUIRes.IDS_GEO_TYPE_ALL);

			ListUnitValues = UnitsModel.g_ListUnits;
		}

		/// <summary>
		/// Copies the system's fields into the shared CSDetail object. Projection parameters are
		/// read only for rectangular systems, and IsProjection and Projection are set only when
		/// that parameter list is non-empty.
		/// </summary>
		public void InitCSDetail(GeoCoordinateSystem csinfo)
		{
			CSDetail.Name = csinfo.Name;
			CSDetail.Code = csinfo.Id;
			CSDetail.AuthName = csinfo.AuthName;
			CSDetail.Unit = csinfo.StringUnit;
			CSDetail.UnitScale = csinfo.UnitScale;
			CSDetail.Datum = csinfo.Datum.desc;
			CSDetail.Primem = csinfo.Primem;
			var spherid = csinfo.Ellipsoid;
			CSDetail.SpheroId = spherid.desc;
			CSDetail.LongHalfAxis = spherid.equatorialRadius;
			CSDetail.ShortHalfAxis = spherid.polarRadius;
			CSDetail.Oblateness = spherid.flatteningRatio;
			if (csinfo.Type == GeoCSType.kRectangular)
			{
				CSDetail.ProjectionParas = new ObservableCollection<GeoProjectionParameter>(csinfo.GetProjectionParameters(true));
				if (CSDetail.ProjectionParas.Count > 0)
				{
					CSDetail.IsProjection = true;
					CSDetail.Projection = csinfo.ProjectionCode.ToString();
				}
				else
				{
					CSDetail.IsProjection = false;
				}
			}
			else
			{
				CSDetail.IsProjection = false;
			}
		}

		/// <summary>
		/// Builds a two-level tree with one node per CatMajor value, in order of first appearance,
		/// and one leaf per system named by its Id. Group nodes are given no CSInfo, and
		/// InitGeographicCSList skips nodes whose CSInfo is null.
		/// </summary>
		public List<CoodinateTreeViewModel> ConvertCategoryToTree(GeoCoordinateSystemCategory cat)
		{
			List<CoodinateTreeViewModel> result = new List<CoodinateTreeViewModel>();
			List<GeoCoordinateSystem> geoCSList = new List<GeoCoordinateSystem>();
			for (int i = 0, count = cat.NumOfCoordinateSystem(); i < count; i++)
			{
				geoCSList.Add(cat.getCoordinateSystemAt(i));
			}
			var groupCSList = from x in geoCSList
							  group x by x.CatMajor;

			foreach (var group in groupCSList)
			{
				CoodinateTreeViewModel oneGroup = new CoodinateTreeViewModel();
				oneGroup.Name = group.Key;
				oneGroup.DisplayName = group.Key;
				foreach (var csInfo in group)
				{
					CoodinateTreeViewModel oneCSInfo = new CoodinateTreeViewModel();
					oneCSInfo.Name = csInfo.Id;
					oneCSInfo.CSInfo = csInfo;
					oneCSInfo.DisplayName = csInfo.Id;
					oneGroup.Children.Add(oneCSInfo);
				}
				result.Add(oneGroup);
			}
			return result;
		}

		/// <summary>
		/// Walks the tree recursively and appends every geographic system to m_listGeographicCS,
		/// which must be non-null. Duplicates are not removed, so calling it twice adds the entries
		/// twice.
		/// </summary>
		public void InitGeographicCSList(ObservableCollection<CoodinateTreeViewModel> node)
		{
			// The walk is depth-first, with each node checked before its children, so the list
			// order follows the tree order.
			foreach (var csNode in node)
			{
				if (csNode.CSInfo != null && csNode.CSInfo.Type == GeoCSType.kGeographic)
				{
					m_listGeographicCS.Add(csNode.CSInfo);
				}
				if (csNode.Children != null && csNode.Children.Count > 0)
				{
					InitGeographicCSList(csNode.Children);
				}
			}
		}

	}
}
