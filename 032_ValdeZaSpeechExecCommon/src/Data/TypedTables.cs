using System;
using System.Data;

namespace ValdeZa.SpeechExec.Common.Data
{
	/// <summary>
	/// Column set-up and typed reads shared by the typed data sets of this assembly.
	/// </summary>
	internal static class TypedTables
	{
		/// <summary>
		/// Adds a column; a non-null default value is what new rows start with.
		/// </summary>
		internal static DataColumn AddColumn(DataTable table, string name, Type type, MappingType mapping, bool allowNull, object defaultValue = null)
		{
			DataColumn column = new DataColumn(name, type, null, mapping);
			column.AllowDBNull = allowNull;
			if (defaultValue != null)
				column.DefaultValue = defaultValue;
			table.Columns.Add(column);
			return column;
		}

		/// <summary>
		/// Reads a column as T; like generated typed rows, a DBNull value throws StrongTypingException.
		/// </summary>
		internal static T Get<T>(DataRow row, string column)
		{
			object value = row[column];
			if (value == DBNull.Value)
				throw new StrongTypingException(string.Format("The value for column '{0}' in table '{1}' is DBNull.", column, row.Table.TableName), null);
			return (T)value;
		}
	}
}
