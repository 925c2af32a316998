/*
 * Plain settable properties describing one coordinate system as text plus its GeoCSType; it has no
 * logic and raises no change notification.
 */
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZwGeoCmdsUI.Model
{
	public class CSDataGridModel
	{
		public string Name { get; set; }
		public string Code { get; set; }
		public string Category { get; set; }
		public string AuthName { get; set; }
		public GeoCSType Type { get; set; }
		public string Unit { get; set; }
		public string Datum { get; set; }
	}
}
