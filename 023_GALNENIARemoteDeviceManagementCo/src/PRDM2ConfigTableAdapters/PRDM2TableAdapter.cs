/*
 * Each adapter builds its SqlDataAdapter lazily on first use of Adapter, deriving its commands
 * from the schema of a fresh TTable. SetConnection pushes the connection and transaction into
 * every existing command, and NewCommand copies them into commands made later. FillWhere wraps the
 * base SELECT in a derived table so that subclass filters can name its output columns. Execute
 * runs one-off commands and opens or closes the connection only if it was not already open. The
 * Update overloads go through the generated commands.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace GALNENIA.RemoteDeviceManagement.Common.PRDM2ConfigTableAdapters
{
    /// <summary>
    /// Base of the PRDM2Config TableAdapters: a SqlDataAdapter over one database table whose SELECT, INSERT, UPDATE and
    /// DELETE commands are built from the typed table's columns and key (a joined or computed table gives its own
    /// SELECT and is read only). Every command runs on the connection and transaction given to SetConnection.
    /// </summary>
    [DesignerCategory("code")]
    public abstract class PRDM2TableAdapter<TTable> : Component where TTable : DataTable, new()
    {
        private readonly string _DatabaseTable;
        /// <summary>
        /// When null, the base generates the SELECT and also the write commands; a joined SELECT
        /// given here leaves the adapter read only.
        /// </summary>
        private readonly string _SelectCommandText;
        private SqlDataAdapter _Adapter;
        /// <summary>
        /// This field is null until SetConnection or Connection assigns it. NewCommand reads it
        /// directly, so SetConnection must come before any query.
        /// </summary>
        private SqlConnection _Connection;
        private SqlTransaction _Transaction;

        protected PRDM2TableAdapter(string databaseTable, string selectCommandText)
        {
            _DatabaseTable = databaseTable;
            _SelectCommandText = selectCommandText;
            // Every FillWhere clears the target table unless a caller turns this off to accumulate
            // rows.
            ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }

        protected internal SqlDataAdapter Adapter
        {
            get
            {
                if (_Adapter == null)
                    InitAdapter();
                return _Adapter;
            }
        }

        internal SqlConnection Connection
        {
            // When no connection is set, the getter creates and keeps a SqlConnection with no
            // connection string. Commands created later pick it up, but ones already built keep
            // their own.
            get { return _Connection ?? (_Connection = new SqlConnection()); }
            set
            {
                _Connection = value;
                // Reading Commands builds the adapter if needed, so its commands exist to receive
                // the new connection.
                foreach (var command in Commands)
                    command.Connection = value;
            }
        }

        internal SqlTransaction Transaction
        {
            get { return _Transaction; }
            set
            {
                _Transaction = value;
                foreach (var command in Commands)
                    command.Transaction = value;
            }
        }

        /// <summary>
        /// This array is rebuilt on every read. Read-only adapters have only a SelectCommand, so
        /// the null write commands are dropped.
        /// </summary>
        private SqlCommand[] Commands => new[] { Adapter.SelectCommand, Adapter.InsertCommand, Adapter.UpdateCommand, Adapter.DeleteCommand }.Where(c => c != null).ToArray();

        public void SetConnection(SqlConnection connection, SqlTransaction transaction = null)
        {
            Connection = connection;
            Transaction = transaction;
        }

        private void InitAdapter()
        {
            var table = new TTable();
            var columns = table.Columns.Cast<DataColumn>().ToArray();
            var key = table.PrimaryKey;
            _Adapter = new SqlDataAdapter();
            _Adapter.TableMappings.Add("Table", table.TableName);
            // For columns Id and Name over table X, the generated SELECT is SELECT [Id], [Name]
            // FROM [X].
            _Adapter.SelectCommand = NewCommand(_SelectCommandText ?? string.Format("SELECT {0} FROM [{1}]", string.Join(", ", columns.Select(c => "[" + c.ColumnName + "]")), _DatabaseTable));
            if (_SelectCommandText == null && key.Length > 0)
            {
                // Continuing the example with key Id, this gives [Id] = @Original_pId, which is
                // shared by UPDATE and DELETE.
                string where = string.Join(" AND ", key.Select(c => string.Format("[{0}] = @Original_{1}", c.ColumnName, ParameterName(c))));
                _Adapter.InsertCommand = NewCommand(string.Format("INSERT INTO [{0}] ({1}) VALUES ({2})", _DatabaseTable,
                    string.Join(", ", columns.Select(c => "[" + c.ColumnName + "]")), string.Join(", ", columns.Select(c => "@" + ParameterName(c)))));
                // SET also writes the key columns while WHERE uses their original values, so
                // changing a row's key still updates that row.
                _Adapter.UpdateCommand = NewCommand(string.Format("UPDATE [{0}] SET {1} WHERE {2}", _DatabaseTable,
                    string.Join(", ", columns.Select(c => string.Format("[{0}] = @{1}", c.ColumnName, ParameterName(c)))), where));
                _Adapter.DeleteCommand = NewCommand(string.Format("DELETE FROM [{0}] WHERE {1}", _DatabaseTable, where));
                foreach (var c in columns)
                {
                    _Adapter.InsertCommand.Parameters.Add(NewParameter(c, DataRowVersion.Current, ""));
                    _Adapter.UpdateCommand.Parameters.Add(NewParameter(c, DataRowVersion.Current, ""));
                }
                foreach (var c in key)
                {
                    // Original values come from the row's original version, which is what was read
                    // or last accepted.
                    _Adapter.UpdateCommand.Parameters.Add(NewParameter(c, DataRowVersion.Original, "Original_"));
                    _Adapter.DeleteCommand.Parameters.Add(NewParameter(c, DataRowVersion.Original, "Original_"));
                }
            }
        }

        // A column name may start with a digit (4PositionSwitch1), which a parameter name may not.
        private static string ParameterName(DataColumn column) => "p" + column.ColumnName;

        private static SqlParameter NewParameter(DataColumn column, DataRowVersion version, string prefix)
        {
            // Binary and string columns use size -1, which means max, so long content is not
            // truncated.
            return new SqlParameter("@" + prefix + ParameterName(column), column.DataType == typeof(byte[]) ? SqlDbType.VarBinary : SqlTypeOf(column.DataType))
            {
                SourceColumn = column.ColumnName,
                SourceVersion = version,
                IsNullable = true,
                Size = column.DataType == typeof(byte[]) || column.DataType == typeof(string) ? -1 : 0,
            };
        }

        private static SqlDbType SqlTypeOf(Type type)
        {
            if (type == typeof(int)) return SqlDbType.Int;
            if (type == typeof(long)) return SqlDbType.BigInt;
            if (type == typeof(bool)) return SqlDbType.Bit;
            if (type == typeof(DateTime)) return SqlDbType.DateTime;
            // Every type not listed above, including string, maps to NVarChar.
            return SqlDbType.NVarChar;
        }

        private SqlCommand NewCommand(string text)
        {
            return new SqlCommand(text, _Connection, _Transaction);
        }

        /// <summary>Runs the table's SELECT, narrowed by a WHERE clause over the given parameters, into the table.</summary>
        protected int FillWhere(TTable dataTable, string where, params SqlParameter[] parameters)
        {
            var select = Adapter.SelectCommand;
            // For example, with where "[Id] = @Id" the command becomes SELECT * FROM (SELECT [Id],
            // ... FROM [PRDM2_File]) AS [T] WHERE [Id] = @Id.
            var command = NewCommand(where == null ? select.CommandText : "SELECT * FROM (" + select.CommandText + ") AS [T] WHERE " + where);
            command.Parameters.AddRange(parameters);
            using (var adapter = new SqlDataAdapter(command))
            {
                adapter.TableMappings.Add("Table", dataTable.TableName);
                if (ClearBeforeFill)
                    dataTable.Clear();
                // DbDataAdapter.Fill opens a closed connection and closes it again itself. It
                // returns the number of rows added.
                return adapter.Fill(dataTable);
            }
        }

        /// <summary>Runs a query that returns one value.</summary>
        protected object ExecuteScalar(string commandText, params SqlParameter[] parameters) => Execute(commandText, parameters, c => c.ExecuteScalar());

        /// <summary>Runs a command; returns the rows it changed.</summary>
        protected int ExecuteNonQuery(string commandText, params SqlParameter[] parameters) => Execute(commandText, parameters, c => c.ExecuteNonQuery());

        private T Execute<T>(string commandText, SqlParameter[] parameters, Func<SqlCommand, T> execute)
        {
            var command = NewCommand(commandText);
            command.Parameters.AddRange(parameters);
            // A connection the caller opened (often with a transaction) stays open; one opened here is closed again.
            bool open = (command.Connection.State & ConnectionState.Open) == ConnectionState.Open;
            if (!open)
                command.Connection.Open();
            try
            {
                return execute(command);
            }
            finally
            {
                if (!open)
                    command.Connection.Close();
            }
        }

        public virtual int Fill(TTable dataTable) => FillWhere(dataTable, null);

        public virtual TTable GetData()
        {
            var dataTable = new TTable();
            Fill(dataTable);
            return dataTable;
        }

        /// <summary>
        /// On a read-only adapter, or a table with no primary key, there is no INSERT, UPDATE or
        /// DELETE command, so Update throws as soon as any row has changed.
        /// </summary>
        public virtual int Update(TTable dataTable) => Adapter.Update(dataTable);

        /// <summary>
        /// Only the DataSet table whose name matches TTable's is written.
        /// </summary>
        public virtual int Update(PRDM2Config dataSet) => Adapter.Update(dataSet, new TTable().TableName);

        public virtual int Update(DataRow dataRow) => Adapter.Update(new[] { dataRow });

        public virtual int Update(DataRow[] dataRows) => Adapter.Update(dataRows);
    }
}
