using System;

namespace ZwGeoCmdsUI.Example
{
	/// <summary>
	/// Does the host's part: calls the plug-in's command as the host does when the user types it.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			new GeoCommands().SetCoordinateSystem();
		}
	}
}
