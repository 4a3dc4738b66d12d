/*
 * Holds the report's rows in a typed DataSet with one table, AxleData, whose columns are generated
 * by reflection from the public properties declared on AxleDataRow, so each property has a column
 * of the same name and type. The table overrides the row factory so that NewRow yields AxleDataRow
 * objects, and each property reads or writes its own column through CallerMemberName. A caller
 * fetches the table through AxleData, makes a detached row with NewAxleDataRow, sets its
 * properties and then adds the row with AddAxleDataRow.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace CamAlignerWheelAlignmentReport
{
	/// <summary>
	/// The report's typed data set: table AxleData (one row per axle), the data set ReportDataset_AxleData of the report definitions.
	/// </summary>
	public class ReportDataset : DataSet
	{
		/// <summary>
		/// Adds exactly one table, which AxleData later finds by the name that AxleDataDataTable
		/// passes to its base constructor.
		/// </summary>
		public ReportDataset()
		{
			// DataSetName names the data set when it is written as XML, for example by WriteXml,
			// where it becomes the root element.
			DataSetName = "ReportDataset";
			Tables.Add(new AxleDataDataTable());
		}

		public AxleDataDataTable AxleData
		{
			// The indexer returns null for an unknown table name and casting null succeeds, so if
			// the table name and this lookup ever differ, the property yields null rather than
			// throwing here.
			get { return (AxleDataDataTable)Tables["AxleData"]; }
		}

		/// <summary>
		/// The table's columns and the row's properties are one list: the constructor reads it from
		/// AxleDataRow, so the two cannot drift apart.
		/// </summary>
		public class AxleDataDataTable : DataTable
		{
			public AxleDataDataTable() : base("AxleData")
			{
				// One column per property of AxleDataRow, of its type
				foreach (PropertyInfo p in typeof(AxleDataRow).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					// Each column is created nullable with no default, so a fresh row holds DBNull
					// in every column until its property is set.
					Columns.Add(p.Name, p.PropertyType);
				}
			}

			public AxleDataRow NewAxleDataRow()
			{
				// NewRow goes through NewRowFromBuilder below, which is why this cast succeeds;
				// the row is detached and not yet in Rows.
				return (AxleDataRow)NewRow();
			}

			public void AddAxleDataRow(AxleDataRow row)
			{
				// Rows.Add attaches the row and raises the table's row events; adding a row that
				// already belongs to a table throws.
				Rows.Add(row);
			}

			protected override Type GetRowType()
			{
				// Must name the same class that NewRowFromBuilder creates, because the base table
				// uses it where it creates arrays of rows.
				return typeof(AxleDataRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				// Every row made through NewRow or NewAxleDataRow is created here as an
				// AxleDataRow.
				return new AxleDataRow(builder);
			}
		}

		public class AxleDataRow : DataRow
		{
			/// <summary>
			/// Being internal, rows can come from outside the assembly only through the table's
			/// NewAxleDataRow, which supplies the builder that binds the row to its table.
			/// </summary>
			internal AxleDataRow(DataRowBuilder builder) : base(builder) { }

			/// <summary>
			/// CallerMemberName fills column with the calling property's name, so inside AxleId's
			/// getter column is "AxleId"; this works only because each property and its column
			/// share a name. Reading a column that still holds DBNull throws InvalidCastException,
			/// for strings and arrays as well as value types, so a property may be read only after
			/// it has been set.
			/// </summary>
			private T Get<T>([CallerMemberName] string column = null)
			{
				return (T)this[column];
			}

			/// <summary>
			/// Writes through the DataRow indexer, which checks the value against the column's
			/// type; a value that the column cannot convert to that type throws.
			/// </summary>
			private void Set(object value, [CallerMemberName] string column = null)
			{
				this[column] = value;
			}

			/// <summary>
			/// Each property below is also a column: renaming one renames the column the report
			/// looks up, and its getter's type argument must match the property type or reads fail.
			/// </summary>
			public int AxleId { get { return Get<int>(); } set { Set(value); } }
			public int FrameId { get { return Get<int>(); } set { Set(value); } }
			public int AxleNumber { get { return Get<int>(); } set { Set(value); } }
			public int FrameNumber { get { return Get<int>(); } set { Set(value); } }
			public int AxleType { get { return Get<int>(); } set { Set(value); } }
			public int Adjustment { get { return Get<int>(); } set { Set(value); } }
			public bool FrameDividerFront { get { return Get<bool>(); } set { Set(value); } }
			public bool FrameDividerRear { get { return Get<bool>(); } set { Set(value); } }
			public bool ShowAxleOffset { get { return Get<bool>(); } set { Set(value); } }
			public bool ShowHeaderInfoForAxle { get { return Get<bool>(); } set { Set(value); } }
			public byte[] AxleImage { get { return Get<byte[]>(); } set { Set(value); } }
			public byte[] CamberLeftTinyImg { get { return Get<byte[]>(); } set { Set(value); } }
			public byte[] CamberRightTinyImg { get { return Get<byte[]>(); } set { Set(value); } }
			public byte[] CasterLeftTinyImg { get { return Get<byte[]>(); } set { Set(value); } }
			public byte[] CasterRightTinyImg { get { return Get<byte[]>(); } set { Set(value); } }
			public byte[] KPILeftTinyImg { get { return Get<byte[]>(); } set { Set(value); } }
			public byte[] KPIRightTinyImg { get { return Get<byte[]>(); } set { Set(value); } }
			public byte[] MaxTurnLeftTinyImg { get { return Get<byte[]>(); } set { Set(value); } }
			public byte[] MaxTurnRightTinyImg { get { return Get<byte[]>(); } set { Set(value); } }
			public byte[] ParallelismImg { get { return Get<byte[]>(); } set { Set(value); } }
			public byte[] TOOT20LeftTinyImg { get { return Get<byte[]>(); } set { Set(value); } }
			public byte[] TOOT20RightTinyImg { get { return Get<byte[]>(); } set { Set(value); } }
			public byte[] TotalToeImg { get { return Get<byte[]>(); } set { Set(value); } }
			public byte[] WorkshopLogo { get { return Get<byte[]>(); } set { Set(value); } }
			public string AxleOffset { get { return Get<string>(); } set { Set(value); } }
			public string CamberLeft { get { return Get<string>(); } set { Set(value); } }
			public string CamberLeftColor { get { return Get<string>(); } set { Set(value); } }
			public string CamberRight { get { return Get<string>(); } set { Set(value); } }
			public string CamberRightColor { get { return Get<string>(); } set { Set(value); } }
			public string CasterLeft { get { return Get<string>(); } set { Set(value); } }
			public string CasterLeftColor { get { return Get<string>(); } set { Set(value); } }
			public string CasterRight { get { return Get<string>(); } set { Set(value); } }
			public string CasterRightColor { get { return Get<string>(); } set { Set(value); } }
			public string KPILeft { get { return Get<string>(); } set { Set(value); } }
			public string KPILeftColor { get { return Get<string>(); } set { Set(value); } }
			public string KPIRight { get { return Get<string>(); } set { Set(value); } }
			public string KPIRightColor { get { return Get<string>(); } set { Set(value); } }
			public string OutOfSquare { get { return Get<string>(); } set { Set(value); } }
			public string OutOfSquareColor { get { return Get<string>(); } set { Set(value); } }
			public string Parallellism { get { return Get<string>(); } set { Set(value); } }
			public string ParallellismColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevAxleOffset { get { return Get<string>(); } set { Set(value); } }
			public string PrevCamberLeft { get { return Get<string>(); } set { Set(value); } }
			public string PrevCamberLeftColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevCamberRight { get { return Get<string>(); } set { Set(value); } }
			public string PrevCamberRightColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevCasterLeft { get { return Get<string>(); } set { Set(value); } }
			public string PrevCasterLeftColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevCasterRight { get { return Get<string>(); } set { Set(value); } }
			public string PrevCasterRightColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevKPILeft { get { return Get<string>(); } set { Set(value); } }
			public string PrevKPILeftColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevKPIRight { get { return Get<string>(); } set { Set(value); } }
			public string PrevKPIRightColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevOutOfSquare { get { return Get<string>(); } set { Set(value); } }
			public string PrevOutOfSquareColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevParallellism { get { return Get<string>(); } set { Set(value); } }
			public string PrevParallellismColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevTOOT20LeftColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevTOOT20RightColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevToeCenterPoint { get { return Get<string>(); } set { Set(value); } }
			public string PrevToeCenterPointColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevToeLeft { get { return Get<string>(); } set { Set(value); } }
			public string PrevToeLeftColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevToeMaxTurnLeft { get { return Get<string>(); } set { Set(value); } }
			public string PrevToeMaxTurnLeftColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevToeMaxTurnRight { get { return Get<string>(); } set { Set(value); } }
			public string PrevToeMaxTurnRightColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevToeRight { get { return Get<string>(); } set { Set(value); } }
			public string PrevToeRightColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevToot20Left { get { return Get<string>(); } set { Set(value); } }
			public string PrevToot20Right { get { return Get<string>(); } set { Set(value); } }
			public string PrevTotalToe { get { return Get<string>(); } set { Set(value); } }
			public string PrevTotalToeColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevTwinsteerColor { get { return Get<string>(); } set { Set(value); } }
			public string PrevTwinsteerLeft { get { return Get<string>(); } set { Set(value); } }
			public string PrevTwinsteerRight { get { return Get<string>(); } set { Set(value); } }
			public string TOOT20LeftColor { get { return Get<string>(); } set { Set(value); } }
			public string TOOT20RightColor { get { return Get<string>(); } set { Set(value); } }
			public string ToeCenterPoint { get { return Get<string>(); } set { Set(value); } }
			public string ToeCenterPointColor { get { return Get<string>(); } set { Set(value); } }
			public string ToeLeft { get { return Get<string>(); } set { Set(value); } }
			public string ToeLeftColor { get { return Get<string>(); } set { Set(value); } }
			public string ToeMaxTurnLeft { get { return Get<string>(); } set { Set(value); } }
			public string ToeMaxTurnLeftColor { get { return Get<string>(); } set { Set(value); } }
			public string ToeMaxTurnRight { get { return Get<string>(); } set { Set(value); } }
			public string ToeMaxTurnRightColor { get { return Get<string>(); } set { Set(value); } }
			public string ToeRight { get { return Get<string>(); } set { Set(value); } }
			public string ToeRightColor { get { return Get<string>(); } set { Set(value); } }
			public string Toot20Left { get { return Get<string>(); } set { Set(value); } }
			public string Toot20Right { get { return Get<string>(); } set { Set(value); } }
			public string TotalToe { get { return Get<string>(); } set { Set(value); } }
			public string TotalToeColor { get { return Get<string>(); } set { Set(value); } }
			public string TwinsteerColor { get { return Get<string>(); } set { Set(value); } }
			public string TwinsteerLeft { get { return Get<string>(); } set { Set(value); } }
			public string TwinsteerRight { get { return Get<string>(); } set { Set(value); } }
		}
	}
}
