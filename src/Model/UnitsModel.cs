/*
 * Pairs a display name with a drawing-unit code and keeps two static catalogues of the units
 * offered: a list in display order and a dictionary keyed by unit code that is built from that
 * list.
 */
using System.Collections.Generic;
using System.Linq;

using ZwSoft.ZwCAD.DatabaseServices;

namespace ZwGeoCmdsUI.Model
{
	public class UnitsModel
	{
		public string Name { get; set; }
		public UnitsValue UnitCode { get; set; }

		/// <summary>
		/// The drawing units the dialog offers. Undefined is left out, so the dialog shows it as
		/// not defined.
		/// </summary>
		public static List<UnitsModel> g_ListUnits = new List<UnitsModel>
		{
			new UnitsModel { Name = "Inches", UnitCode = UnitsValue.Inches },
			new UnitsModel { Name = "Feet", UnitCode = UnitsValue.Feet },
			new UnitsModel { Name = "US Survey Feet", UnitCode = UnitsValue.USSurveyFeet },
			new UnitsModel { Name = "Miles", UnitCode = UnitsValue.Miles },
			new UnitsModel { Name = "Millimeters", UnitCode = UnitsValue.Millimeters },
			new UnitsModel { Name = "Centimeters", UnitCode = UnitsValue.Centimeters },
			new UnitsModel { Name = "Meters", UnitCode = UnitsValue.Meters },
			new UnitsModel { Name = "Kilometers", UnitCode = UnitsValue.Kilometers }
		};

		/// <summary>
		/// Static initializers run in text order, so g_ListUnits must stay declared above this
		/// field. A duplicate UnitCode would make ToDictionary throw. The indexer throws
		/// KeyNotFoundException for any code not in the list, while TryGetValue returns false.
		/// </summary>
		public static Dictionary<UnitsValue, UnitsModel> g_dicUnits = g_ListUnits.ToDictionary(unit => unit.UnitCode);
	}
}
