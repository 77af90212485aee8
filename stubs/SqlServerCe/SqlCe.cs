// Stand-in for System.Data.SqlServerCe (SQL Server Compact, not to be had here): the classes and
// members Jalbevik.Library.DataAccessCe calls, handing the work to Mono.Data.Sqlite, so a real
// SQLite database file answers. The connection string's Data Source names the database file.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        /// <summary>
        /// Keeps only the Data Source of an SqlCe connection string; SQLite has no use for the rest.
        /// </summary>
        public SqlCeConnection(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
            object dataSource;
            Inner = new SqliteConnection(builder.TryGetValue("Data Source", out dataSource) ? "Data Source=" + dataSource + ";Version=3" : string.Empty);
        }

        public void Open() => Inner.Open();
        public void Close() => Inner.Close();
        public void Dispose() => Inner.Dispose();
    }

    public class SqlCeParameter
    {
        internal readonly SqliteParameter Inner;

        internal SqlCeParameter(SqliteParameter inner)
        {
            Inner = inner;
        }

        public object Value { get => Inner.Value; set => Inner.Value = value; }
        public ParameterDirection Direction { get => Inner.Direction; set => Inner.Direction = value; }
    }

    public class SqlCeParameterCollection
    {
        private readonly SqliteParameterCollection inner;

        internal SqlCeParameterCollection(SqliteParameterCollection inner)
        {
            this.inner = inner;
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqliteParameter(parameterName, value ?? DBNull.Value));
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            // The SqlDbType argument is ignored in this stub, unlike SQL Server Compact, where the
            // new parameter takes that type.
            return Add(new SqliteParameter(parameterName));
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type, int size, string sourceColumn)
        {
            // Here too the type is dropped while size and source column are passed on, unlike SQL
            // Server Compact, which keeps all four.
            return Add(new SqliteParameter(parameterName) { Size = size, SourceColumn = sourceColumn });
        }

        private SqlCeParameter Add(SqliteParameter parameter)
        {
            inner.Add(parameter);
            return new SqlCeParameter(parameter);
        }

        public SqlCeParameter this[string parameterName] => new SqlCeParameter(inner[parameterName]);
    }

    public class SqlCeCommand : IDisposable
    {
        internal readonly SqliteCommand Inner;

        public SqlCeCommand() : this(new SqliteCommand())
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection) : this(new SqliteCommand(commandText, connection.Inner))
        {
        }

        internal SqlCeCommand(SqliteCommand inner)
        {
            Inner = inner;
            Parameters = new SqlCeParameterCollection(inner.Parameters);
        }

        public SqlCeParameterCollection Parameters { get; }
        public string CommandText { get => Inner.CommandText; set => Inner.CommandText = value; }
        /// <summary>SQLite runs text only; the type is kept as set.</summary>
        public CommandType CommandType { get; set; } = CommandType.Text;
        public int CommandTimeout { get => Inner.CommandTimeout; set => Inner.CommandTimeout = value; }

        public object ExecuteScalar() => Inner.ExecuteScalar();
        public int ExecuteNonQuery() => Inner.ExecuteNonQuery();
        public DbDataReader ExecuteReader() => Inner.ExecuteReader();
        public void Dispose() => Inner.Dispose();
    }

    public class SqlCeDataAdapter : IDisposable
    {
        internal readonly SqliteDataAdapter Inner;
        private SqlCeCommand insertCommand, deleteCommand, updateCommand;

        public SqlCeDataAdapter()
        {
            Inner = new SqliteDataAdapter();
        }

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            Inner = new SqliteDataAdapter(selectCommand.Inner);
        }

        public SqlCeCommand InsertCommand { get => insertCommand; set { insertCommand = value; Inner.InsertCommand = value?.Inner; } }
        public SqlCeCommand DeleteCommand { get => deleteCommand; set { deleteCommand = value; Inner.DeleteCommand = value?.Inner; } }
        public SqlCeCommand UpdateCommand { get => updateCommand; set { updateCommand = value; Inner.UpdateCommand = value?.Inner; } }

        public int Fill(DataSet dataSet) => Inner.Fill(dataSet);
        public int Update(DataSet dataSet) => Inner.Update(dataSet);
        public void Dispose() => Inner.Dispose();
    }

    public class SqlCeCommandBuilder : IDisposable
    {
        private readonly SqliteCommandBuilder inner;

        public SqlCeCommandBuilder(SqlCeDataAdapter adapter)
        {
            inner = new SqliteCommandBuilder(adapter.Inner);
        }

        public SqlCeCommand GetInsertCommand() => new SqlCeCommand(inner.GetInsertCommand());
        public SqlCeCommand GetDeleteCommand() => new SqlCeCommand(inner.GetDeleteCommand());
        public SqlCeCommand GetUpdateCommand() => new SqlCeCommand(inner.GetUpdateCommand());
        public void RefreshSchema() => inner.RefreshSchema();
        public void Dispose() => inner.Dispose();
    }
}
