// Stands in for the CAD host's coordinate system library: a small catalogue of ESRI-style WKT
// definitions, parsed with ProjNET, and the custom systems added while the process runs.
using System;
using System.Collections.Generic;
using System.Linq;
using ProjNet.CoordinateSystems;
using ZwSoft.ZwCAD.Geometry;

namespace ZwSoft.ZwCAD.DatabaseServices
{
	public enum GeoCSType
	{
		kUnknown,
		kGeographic,
		kRectangular
	}

	public class GeoDatum
	{
		public string desc;
	}

	public class GeoEllipsoid
	{
		public string desc;
		public double equatorialRadius;
		public double polarRadius;
		public double flatteningRatio;
	}

	public class GeoProjectionParameter
	{
		public string Name { get; set; }
		public double Value { get; set; }
	}

	public class GeoCoordinateSystem
	{
		private const string Wgs84 = "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.0174532925199433],AUTHORITY[\"EPSG\",4326]]";
		private const string Etrs89 = "GEOGCS[\"GCS_ETRS_1989\",DATUM[\"D_ETRS_1989\",SPHEROID[\"GRS_1980\",6378137,298.257222101]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.0174532925199433],AUTHORITY[\"EPSG\",4258]]";
		private const string Nad83 = "GEOGCS[\"GCS_North_American_1983\",DATUM[\"D_North_American_1983\",SPHEROID[\"GRS_1980\",6378137,298.257222101]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.0174532925199433],AUTHORITY[\"EPSG\",4269]]";

		/// <summary>
		/// The catalogue, then the custom systems. Each area is west, south, east, north in degrees.
		/// </summary>
		internal static readonly List<GeoCoordinateSystem> All = new List<GeoCoordinateSystem>
		{
			Parse(Wgs84, "World", new[] { -180.0, -90, 180, 90 }),
			Parse(Etrs89, "Europe", new[] { -16.1, 32.9, 40.2, 84.2 }),
			Parse(Nad83, "North America", new[] { -172.5, 14.9, -47.7, 84 }),
			Parse("PROJCS[\"WGS_1984_Web_Mercator_Auxiliary_Sphere\"," + Wgs84 + ",PROJECTION[\"Mercator_Auxiliary_Sphere\"],PARAMETER[\"False_Easting\",0],PARAMETER[\"False_Northing\",0],PARAMETER[\"Central_Meridian\",0],PARAMETER[\"Standard_Parallel_1\",0],UNIT[\"Meter\",1],AUTHORITY[\"EPSG\",3857]]",
				"World", new[] { -180.0, -85.06, 180, 85.06 }),
			Parse("PROJCS[\"ETRS_1989_UTM_Zone_32N\"," + Etrs89 + ",PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"False_Easting\",500000],PARAMETER[\"False_Northing\",0],PARAMETER[\"Central_Meridian\",9],PARAMETER[\"Scale_Factor\",0.9996],PARAMETER[\"Latitude_Of_Origin\",0],UNIT[\"Meter\",1],AUTHORITY[\"EPSG\",25832]]",
				"Europe", new[] { 6.0, 38.8, 12, 84.2 }),
			Parse("PROJCS[\"NAD_1983_StatePlane_Colorado_Central_FIPS_0502_Feet\"," + Nad83 + ",PROJECTION[\"Lambert_Conformal_Conic\"],PARAMETER[\"False_Easting\",3000000.000316083],PARAMETER[\"False_Northing\",1000000.000316083],PARAMETER[\"Central_Meridian\",-105.5],PARAMETER[\"Standard_Parallel_1\",38.45],PARAMETER[\"Standard_Parallel_2\",39.75],PARAMETER[\"Latitude_Of_Origin\",37.83333333333334],UNIT[\"Foot_US\",0.3048006096012192],AUTHORITY[\"EPSG\",2232]]",
				"North America", new[] { -109.06, 38.14, -102.04, 40.09 })
		};

		private GeoProjectionParameter[] _parameters;
		private double[] _area;

		public string Id { get; set; }
		public string Name { get; set; }
		public string AuthName { get; private set; }
		public GeoCSType Type { get; private set; }
		public string StringUnit { get; private set; }
		public double UnitScale { get; private set; }
		public GeoDatum Datum { get; set; }
		public GeoEllipsoid Ellipsoid { get; set; }
		public string Primem { get; set; }
		public string ProjectionCode { get; private set; }
		public string CatMajor { get; private set; }

		/// <summary>
		/// Takes the id of a known system or a WKT definition; anything else gives null.
		/// </summary>
		public static GeoCoordinateSystem Create(string idOrDefinition)
		{
			var known = All.FirstOrDefault(cs => cs.Id == idOrDefinition);
			if (known != null)
			{
				return (GeoCoordinateSystem)known.MemberwiseClone();
			}
			try
			{
				return Parse(idOrDefinition, string.Empty, null);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The systems whose area holds the point, X being longitude and Y latitude.
		/// </summary>
		public static GeoCoordinateSystem[] CreateAll(Point3d point)
		{
			return All.Where(cs => cs._area != null && cs._area[0] <= point.X && point.X <= cs._area[2]
				&& cs._area[1] <= point.Y && point.Y <= cs._area[3]).ToArray();
		}

		public GeoProjectionParameter[] GetProjectionParameters(bool all)
		{
			return _parameters;
		}

		public void AddToCustomCoordinate()
		{
			var custom = (GeoCoordinateSystem)MemberwiseClone();
			custom.CatMajor = "Custom";
			All.Add(custom);
		}

		private static GeoCoordinateSystem Parse(string wkt, string category, double[] area)
		{
			var cs = (HorizontalCoordinateSystem)new CoordinateSystemFactory().CreateFromWkt(wkt);
			var projected = cs as ProjectedCoordinateSystem;
			var geographic = projected?.GeographicCoordinateSystem ?? (GeographicCoordinateSystem)cs;
			var ellipsoid = geographic.HorizontalDatum.Ellipsoid;
			var projection = projected?.Projection;
			return new GeoCoordinateSystem
			{
				Id = cs.Name,
				Name = cs.Name,
				AuthName = cs.Authority,
				Type = projected == null ? GeoCSType.kGeographic : GeoCSType.kRectangular,
				StringUnit = projected?.LinearUnit.Name ?? geographic.AngularUnit.Name,
				UnitScale = projected?.LinearUnit.MetersPerUnit ?? geographic.AngularUnit.RadiansPerUnit,
				Datum = new GeoDatum { desc = geographic.HorizontalDatum.Name },
				Ellipsoid = new GeoEllipsoid
				{
					desc = ellipsoid.Name,
					equatorialRadius = ellipsoid.SemiMajorAxis,
					polarRadius = ellipsoid.SemiMinorAxis,
					flatteningRatio = 1 / ellipsoid.InverseFlattening
				},
				Primem = geographic.PrimeMeridian.Name,
				ProjectionCode = projection?.ClassName,
				CatMajor = category,
				_parameters = Enumerable.Range(0, projection?.NumParameters ?? 0).Select(i => projection.GetParameter(i))
					.Select(p => new GeoProjectionParameter { Name = p.Name, Value = p.Value }).ToArray(),
				_area = area
			};
		}
	}

	public class GeoCoordinateSystemCategory
	{
		private List<GeoCoordinateSystem> _systems;

		/// <summary>
		/// One category for each CatMajor, Custom among them once it holds a system.
		/// </summary>
		public static GeoCoordinateSystemCategory[] createAll()
		{
			return GeoCoordinateSystem.All.GroupBy(cs => cs.CatMajor)
				.Select(group => new GeoCoordinateSystemCategory { _systems = group.ToList() }).ToArray();
		}

		public int NumOfCoordinateSystem()
		{
			return _systems.Count;
		}

		public GeoCoordinateSystem getCoordinateSystemAt(int index)
		{
			return _systems[index];
		}
	}
}
