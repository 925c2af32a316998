// Stands in for the CAD host's geometry types and command attribute.
using System;

namespace ZwSoft.ZwCAD.Geometry
{
	public struct Point3d
	{
		public Point3d(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public double X { get; }
		public double Y { get; }
		public double Z { get; }

		public static Point3d operator /(Point3d point, double divisor)
		{
			return new Point3d(point.X / divisor, point.Y / divisor, point.Z / divisor);
		}
	}
}

namespace ZwSoft.ZwCAD.Runtime
{
	/// <summary>
	/// Marks a public method as the host command of the given name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class CommandMethodAttribute : Attribute
	{
		public CommandMethodAttribute(string globalName)
		{
		}
	}
}

namespace ZwGeoManaged
{
	/// <summary>
	/// The host's map refresh after the geolocation changes; there is no map here.
	/// </summary>
	public static class ZwGeoCRSManaged
	{
		public static void AddReactor()
		{
		}

		public static void UpdateCRSandMap(bool update)
		{
		}
	}
}
