// Stands in for the CAD host's drawing database: a drawing holds its objects in memory, and a
// transaction's changes take effect as they are made.
using System;
using System.Collections.Generic;
using ZwSoft.ZwCAD.Geometry;

namespace ZwSoft.ZwCAD.DatabaseServices
{
	/// <summary>
	/// Drawing-unit codes as INSUNITS numbers them.
	/// </summary>
	public enum UnitsValue
	{
		Undefined = 0,
		Inches = 1,
		Feet = 2,
		Miles = 3,
		Millimeters = 4,
		Centimeters = 5,
		Meters = 6,
		Kilometers = 7,
		USSurveyFeet = 21
	}

	public enum OpenMode
	{
		/// <summary>
		/// Only ForRead exists in this stub; the host's OpenMode also has ForWrite and ForNotify.
		/// </summary>
		ForRead
	}

	public struct ObjectId
	{
		internal readonly DBObject Object;

		internal ObjectId(DBObject obj)
		{
			Object = obj;
		}

		public bool IsNull => Object == null;
	}

	public class DBObject : IDisposable
	{
		internal Database Database;

		public ObjectId Id => new ObjectId(Database == null ? null : this);

		public void Dispose()
		{
		}
	}

	public class BlockTableRecord : DBObject
	{
		public const string ModelSpace = "*Model_Space";
	}

	public class BlockTable : DBObject
	{
		internal readonly Dictionary<string, ObjectId> Records = new Dictionary<string, ObjectId>();

		public ObjectId this[string name] => Records[name];
	}

	public class Database
	{
		internal ObjectId GeoDataId;

		public Database()
		{
			var blockTable = new BlockTable { Database = this };
			blockTable.Records[BlockTableRecord.ModelSpace] = new BlockTableRecord { Database = this }.Id;
			BlockTableId = blockTable.Id;
			TransactionManager = new TransactionManager();
		}

		public UnitsValue Insunits { get; set; }
		public ObjectId BlockTableId { get; }
		public TransactionManager TransactionManager { get; }
	}

	public class TransactionManager
	{
		public Transaction StartTransaction()
		{
			return new Transaction();
		}
	}

	public class Transaction : IDisposable
	{
		public DBObject GetObject(ObjectId id, OpenMode mode)
		{
			return id.Object;
		}

		public void AddNewlyCreatedDBObject(DBObject obj, bool add)
		{
		}

		public void Commit()
		{
		}

		/// <summary>
		/// Empty: disposing without Commit keeps every change here, whereas the host's transaction
		/// aborts uncommitted changes on Dispose.
		/// </summary>
		public void Dispose()
		{
		}
	}

	public class GeoLocationData : DBObject
	{
		private static readonly Dictionary<UnitsValue, double> MetersPerUnit = new Dictionary<UnitsValue, double>
		{
			{ UnitsValue.Inches, 0.0254 },
			{ UnitsValue.Feet, 0.3048 },
			{ UnitsValue.Miles, 1609.344 },
			{ UnitsValue.Millimeters, 0.001 },
			{ UnitsValue.Centimeters, 0.01 },
			{ UnitsValue.Meters, 1 },
			{ UnitsValue.Kilometers, 1000 },
			{ UnitsValue.USSurveyFeet, 1200.0 / 3937 }
		};

		public ObjectId BlockId { get; set; }
		public string CoordinateSystem { get; set; }
		public UnitsValue HorizontalUnits { get; set; }
		public UnitsValue VerticalUnits { get; set; }
		public Point3d DesignPoint { get; set; }

		/// <summary>
		/// The length of one VerticalUnits in metres; Undefined counts as metres.
		/// </summary>
		public double VerticalUnitsScale => MetersPerUnit.TryGetValue(VerticalUnits, out var scale) ? scale : 1;

		public static ObjectId GetGeoDataObjId(Database db)
		{
			return db.GeoDataId;
		}

		/// <summary>
		/// Empty in this stub; the host recomputes the geolocation transformation matrix here.
		/// </summary>
		public void UpdateTransformationMatrix()
		{
		}

		/// <summary>
		/// Makes this the geolocation data of the drawing that holds BlockId.
		/// </summary>
		public void postToDb()
		{
			Database = BlockId.Object.Database;
			Database.GeoDataId = Id;
		}
	}
}
