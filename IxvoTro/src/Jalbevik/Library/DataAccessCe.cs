/*
 * Wraps SQL Server Compact data access in two ways. Instances load the result of one command into
 * a DataSet through an adapter and later write the set's changes back, while static helpers open a
 * short-lived connection per call to run a command, read a scalar or call a function. Every path
 * except the RunFunction overload that takes its own connection string reads the one static
 * ConnectionString, so it must be set before any constructor or helper runs. An instance is used
 * by constructing it (which fills the set), reading or editing DataSource or Table, calling
 * update() or refresh(), and finally Dispose(). RunFunction, RunQuery and RunScalar rewrap any
 * failure as a plain Exception carrying only the message, getMax swallows it, TestConnection turns
 * it into false, and GetPrimaryKey lets it through.
 */
namespace Jalbevik.Library
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Globalization;
    using System.Windows.Forms;

    public class DataAccessCe : IDisposable
    {
        private SqlCeConnection _cnn;
        private SqlCeCommand _cmm;
        private SqlCeDataAdapter _da;
        private SqlCeCommandBuilder _builder;
        private DataSet _ds;
        /// <summary>
        /// Static, so one value is shared by every instance and every static helper in the process.
        /// </summary>
        private static string _connectionString;

        /// <summary>
        /// Builds the connection, command, adapter and builder, then fills the set at once. No Open
        /// call is needed, because the adapter's Fill opens a closed connection itself and closes
        /// it again. With useCommandBuilder true, the builder's insert, delete and update commands
        /// are assigned to the adapter so that update() can write changes back.
        /// </summary>
        public DataAccessCe(string selectCmd, CommandType commandType, bool useCommandBuilder = true)
        {
            this._cnn = new SqlCeConnection(DataAccessCe.ConnectionString);
            this._cmm = new SqlCeCommand(selectCmd, this._cnn);
            this._cmm.CommandType = commandType;
            this._da = new SqlCeDataAdapter(this._cmm);
            this._builder = new SqlCeCommandBuilder(this._da);
            if (useCommandBuilder)
            {
                this._da.InsertCommand = this._builder.GetInsertCommand();
                this._da.DeleteCommand = this._builder.GetDeleteCommand();
                this._da.UpdateCommand = this._builder.GetUpdateCommand();
            }
            this._ds = new DataSet();
            this._da.Fill(this._ds);
        }

        /// <summary>
        /// Same as the first constructor, but binds one named parameter to the command before
        /// filling.
        /// </summary>
        public DataAccessCe(string selectCmd, string paramName, object value, CommandType commandType, bool useCommandBuilder = true)
        {
            this._cnn = new SqlCeConnection(DataAccessCe.ConnectionString);
            this._cmm = new SqlCeCommand(selectCmd, this._cnn);
            this._cmm.CommandType = commandType;
            this._cmm.Parameters.AddWithValue(paramName, value);
            this._da = new SqlCeDataAdapter(this._cmm);
            this._builder = new SqlCeCommandBuilder(this._da);
            if (useCommandBuilder)
            {
                this._da.InsertCommand = this._builder.GetInsertCommand();
                this._da.DeleteCommand = this._builder.GetDeleteCommand();
                this._da.UpdateCommand = this._builder.GetUpdateCommand();
            }
            this._ds = new DataSet();
            this._da.Fill(this._ds);
        }

        /// <summary>
        /// Binds two named parameters and fills the set. Unlike the constructors above, it never
        /// assigns the builder's commands to the adapter.
        /// </summary>
        public DataAccessCe(string spName, string paramName1, string paramName2, object value1, object value2, CommandType commandType)
        {
            this._cnn = new SqlCeConnection(DataAccessCe.ConnectionString);
            this._cmm = new SqlCeCommand(spName, this._cnn);
            this._cmm.CommandType = commandType;
            this._cmm.Parameters.AddWithValue(paramName1, value1);
            this._cmm.Parameters.AddWithValue(paramName2, value2);
            this._da = new SqlCeDataAdapter(this._cmm);
            this._builder = new SqlCeCommandBuilder(this._da);
            this._ds = new DataSet();
            this._da.Fill(this._ds);
        }

        /// <summary>
        /// Binds one parameter per dictionary entry, using the key as the parameter name, then
        /// fills the set. An empty dictionary runs the command without parameters. Like the
        /// two-parameter constructor, it assigns no builder commands to the adapter.
        /// </summary>
        public DataAccessCe(string selectCmd, Dictionary<string, object> values, CommandType commandType)
        {
            this._cnn = new SqlCeConnection(DataAccessCe.ConnectionString);
            this._cmm = new SqlCeCommand(selectCmd, this._cnn);
            this._cmm.CommandType = commandType;
            foreach (string key in values.Keys)
            {
                this._cmm.Parameters.AddWithValue(key, values[key]);
            }
            this._da = new SqlCeDataAdapter(this._cmm);
            this._builder = new SqlCeCommandBuilder(this._da);
            this._ds = new DataSet();
            this._da.Fill(this._ds);
        }

        /// <summary>
        /// Re-runs the same command into a brand-new DataSet. DataSource and Table references taken
        /// earlier still point to the old set, and update() writes only from the new one, so
        /// unsaved edits in the old set are not sent.
        /// </summary>
        public void refresh()
        {
            this._ds = new DataSet();
            this._da.Fill(this._ds);
        }

        /// <summary>
        /// Sends the set's added, modified and deleted rows through the adapter's commands and
        /// returns the number of rows the adapter reports as updated.
        /// </summary>
        public int update()
        {
            return this._da.Update(this._ds);
        }

        /// <summary>
        /// Adds an output parameter and extra text to a fresh insert command from the builder, then
        /// reads the new key back after Update. TryParse overwrites the -1 and sets returnedID to 0
        /// when the value does not parse.
        /// </summary>
        public void update(string ID, out int returnedID)
        {
            returnedID = -1;
            // A new adapter with no select command; it only pushes the current set's changes using
            // the command objects assigned below.
            SqlCeDataAdapter adapter = new SqlCeDataAdapter();
            // The builder keeps the commands it made, so an earlier call's changes are dropped.
            this._builder.RefreshSchema();
            SqlCeCommand command = this._builder.GetInsertCommand();
            // The fourth argument is the source column name, so ID names a column of the table,
            // not a value.
            SqlCeParameter parameter = command.Parameters.Add(JalbevikTicketParsing.StringTable.GetString(0x12b), SqlDbType.Int, 0, ID);
            parameter.Direction = ParameterDirection.Output;
            command.CommandText += JalbevikTicketParsing.StringTable.GetString(0x13e);
            adapter.InsertCommand = command;
            adapter.UpdateCommand = this._builder.GetUpdateCommand();
            adapter.DeleteCommand = this._builder.GetDeleteCommand();
            adapter.Update(this._ds);
            // The same insert command runs once per added row, so when several rows are inserted
            // the parameter holds the value from the last insert.
            int.TryParse(adapter.InsertCommand.Parameters[JalbevikTicketParsing.StringTable.GetString(0x12b)].Value.ToString(), out returnedID);
        }

        /// <summary>
        /// Joins fixed text with colName and tableName into the query and returns its scalar as an
        /// int. Zero comes back in three cases: the query returns no row, the value does not parse
        /// (a DBNull gives "" and fails TryParse), or any exception is thrown and swallowed. A
        /// caller therefore cannot tell these cases apart from a real 0.
        /// </summary>
        public static int getMax(string tableName, string colName)
        {
            int result = 0;
            string query = JalbevikTicketParsing.StringTable.GetString(0x189) + colName + JalbevikTicketParsing.StringTable.GetString(430) + tableName;
            SqlCeConnection connection = new SqlCeConnection(ConnectionString);
            SqlCeCommand command = new SqlCeCommand(query, connection);
            try
            {
                command.CommandType = CommandType.Text;
                connection.Open();
                object value = command.ExecuteScalar();
                if (value != null)
                {
                    int.TryParse(value.ToString(), out result);
                }
            }
            catch
            {
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal: O'Brien
        /// becomes O''Brien. Null stays null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Picks a typed parameter value from text, trying long first, then decimal, both in the
        /// invariant culture. For example, "42" gives long 42 and "3.5" gives decimal 3.5. "1,000"
        /// fails the Integer style but passes Number, which allows thousands separators, giving
        /// decimal 1000. "abc" stays a string, and null fails both parses and becomes DBNull.Value.
        /// </summary>
        private static object ToParameterValue(string value)
        {
            long l;
            if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
            {
                return l;
            }
            decimal d;
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
            {
                return d;
            }
            return (object)value ?? DBNull.Value;
        }

        public static object RunFunction(string FuncName, List<string> Parameters, bool isString = false)
        {
            string cmdText = JalbevikTicketParsing.StringTable.GetString(0x1c3) + FuncName + JalbevikTicketParsing.StringTable.GetString(0x1da);
            List<object> values = new List<object>();
            if (isString)
            {
                for (int i = 0; i < Parameters.Count; i++)
                {
                    if (i == 0)
                    {
                        cmdText = cmdText + JalbevikTicketParsing.StringTable.GetString(0x1e1) + EscapeLiteral(Parameters[i]) + JalbevikTicketParsing.StringTable.GetString(0x1e1);
                        continue;
                    }
                    cmdText = cmdText + JalbevikTicketParsing.StringTable.GetString(0x1e4) + EscapeLiteral(Parameters[i]) + JalbevikTicketParsing.StringTable.GetString(0x1e1);
                }
            }
            else
            {
                for (int j = 0; j < Parameters.Count; j++)
                {
                    values.Add(ToParameterValue(Parameters[j]));
                    if (j == 0)
                    {
                        cmdText = cmdText + "@p" + j;
                        continue;
                    }
                    cmdText = cmdText + JalbevikTicketParsing.StringTable.GetString(0x1e9) + "@p" + j;
                }
            }
            cmdText = cmdText + JalbevikTicketParsing.StringTable.GetString(0x1ec);
            object objectValue = null;
            SqlCeConnection connection = null;
            try
            {
                connection = new SqlCeConnection(ConnectionString);
                SqlCeCommand command = new SqlCeCommand(cmdText, connection);
                for (int k = 0; k < values.Count; k++)
                {
                    command.Parameters.AddWithValue("@p" + k, values[k]);
                }
                connection.Open();
                objectValue = command.ExecuteScalar();
            }
            catch (Exception exception)
            {
                // Rethrowing as a plain Exception keeps only the message, so callers cannot catch
                // SqlCeException here and the inner stack trace is lost.
                throw new Exception(exception.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return objectValue;
        }

        /// <summary>
        /// Identical to the RunFunction overload above, except that it connects with ConnStr
        /// instead of the static ConnectionString.
        /// </summary>
        public static object RunFunction(string ConnStr, string FuncName, List<string> Parameters, bool isString = false)
        {
            string cmdText = JalbevikTicketParsing.StringTable.GetString(0x1c3) + FuncName + JalbevikTicketParsing.StringTable.GetString(0x1da);
            List<object> values = new List<object>();
            if (isString)
            {
                for (int i = 0; i < Parameters.Count; i++)
                {
                    if (i == 0)
                    {
                        cmdText = cmdText + JalbevikTicketParsing.StringTable.GetString(0x1e1) + EscapeLiteral(Parameters[i]) + JalbevikTicketParsing.StringTable.GetString(0x1e1);
                        continue;
                    }
                    cmdText = cmdText + JalbevikTicketParsing.StringTable.GetString(0x1e4) + EscapeLiteral(Parameters[i]) + JalbevikTicketParsing.StringTable.GetString(0x1e1);
                }
            }
            else
            {
                for (int j = 0; j < Parameters.Count; j++)
                {
                    values.Add(ToParameterValue(Parameters[j]));
                    if (j == 0)
                    {
                        cmdText = cmdText + "@p" + j;
                        continue;
                    }
                    cmdText = cmdText + JalbevikTicketParsing.StringTable.GetString(0x1e9) + "@p" + j;
                }
            }
            cmdText = cmdText + JalbevikTicketParsing.StringTable.GetString(0x1ec);
            object objectValue = null;
            SqlCeConnection connection = null;
            try
            {
                connection = new SqlCeConnection(ConnStr);
                SqlCeCommand command = new SqlCeCommand(cmdText, connection);
                for (int k = 0; k < values.Count; k++)
                {
                    command.Parameters.AddWithValue("@p" + k, values[k]);
                }
                connection.Open();
                objectValue = command.ExecuteScalar();
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return objectValue;
        }

        /// <summary>
        /// Wraps a single argument in a list via the string overload and converts the scalar to an
        /// int. A null result, a DBNull (whose text is "") and a value such as "12.5", which
        /// int.TryParse rejects, all give 0.
        /// </summary>
        public static int RunFunctionInt(string FuncName, string param, bool isString = false)
        {
            object value = RunFunction(FuncName, param, isString);
            int result = 0;
            if (value != null)
            {
                int.TryParse(value.ToString(), out result);
            }
            return result;
        }

        /// <summary>
        /// Always uses placeholder binding (isString false), so both values go through
        /// ToParameterValue. The int conversion follows the same rules as the single-argument
        /// overload.
        /// </summary>
        public static int RunFunctionInt(string FuncName, string param1, string param2)
        {
            List<string> parameters = new List<string> {
                param1,
                param2
            };
            object value = RunFunction(FuncName, parameters, false);
            int result = 0;
            if (value != null)
            {
                int.TryParse(value.ToString(), out result);
            }
            return result;
        }

        public static object RunFunction(string FuncName, string param, bool isString = false)
        {
            List<string> parameters = new List<string> {
                param
            };
            return RunFunction(FuncName, parameters, isString);
        }

        /// <summary>
        /// Returns ExecuteNonQuery's affected-row count. The finally block still disposes the
        /// connection after the return inside try. A null dictionary runs the query without
        /// parameters, and timeout is in seconds.
        /// </summary>
        public static int RunQuery(string Query, CommandType commandType, Dictionary<string, object> Parameters = null, int timeout = 30)
        {
            SqlCeConnection connection = null;
            try
            {
                connection = new SqlCeConnection(ConnectionString);
                SqlCeCommand command = new SqlCeCommand(Query, connection) {
                    CommandType = commandType,
                    CommandTimeout = timeout
                };
                if (Parameters != null)
                {
                    foreach (KeyValuePair<string, object> pair in Parameters)
                    {
                        command.Parameters.AddWithValue(pair.Key, pair.Value);
                    }
                }
                connection.Open();
                return command.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        public static int RunQuery(string Query, CommandType commandtype, string paramName, object value)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object> {
                { 
                    paramName,
                    value
                }
            };
            return RunQuery(Query, commandtype, parameters, 30);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when both names are equal, before any connection
        /// is opened.
        /// </summary>
        public static int RunQuery(string Query, CommandType commandtype, string paramName1, object value1, string paramName2, object value2)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add(paramName1, value1);
            parameters.Add(paramName2, value2);
            return RunQuery(Query, commandtype, parameters, 30);
        }

        /// <summary>
        /// ExecuteScalar gives the first column of the first row, or null when the query returns no
        /// rows. Errors are rewrapped as in RunQuery.
        /// </summary>
        public static object RunScalar(string Query, CommandType commandType, Dictionary<string, object> Parameters = null, int timeout = 30)
        {
            SqlCeConnection connection = null;
            try
            {
                connection = new SqlCeConnection(ConnectionString);
                SqlCeCommand command = new SqlCeCommand(Query, connection) {
                    CommandType = commandType,
                    CommandTimeout = timeout
                };
                if (Parameters != null)
                {
                    foreach (KeyValuePair<string, object> pair in Parameters)
                    {
                        command.Parameters.AddWithValue(pair.Key, pair.Value);
                    }
                }
                connection.Open();
                return command.ExecuteScalar();
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Reports only whether a connection can be opened with the current static string. Any
        /// exception, including an unset or malformed string, yields false.
        /// </summary>
        public static bool TestConnection()
        {
            try
            {
                SqlCeConnection connection = new SqlCeConnection(ConnectionString);
                connection.Open();
                connection.Dispose();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs a stored procedure with the table name as its one parameter and reads the fourth
        /// column (index 3) of each returned row. The last row read wins, and no rows give "".
        /// Exceptions are not caught.
        /// </summary>
        public static string GetPrimaryKey(string tableName)
        {
            string primaryKey = "";
            SqlCeConnection connection = new SqlCeConnection(ConnectionString);
            SqlCeCommand command = new SqlCeCommand(JalbevikTicketParsing.StringTable.GetString(0x1f1), connection) {
                CommandType = CommandType.StoredProcedure
            };
            command.Parameters.Add(JalbevikTicketParsing.StringTable.GetString(0x202), SqlDbType.NVarChar).Value = tableName;
            connection.Open();
            foreach (IDataRecord record in command.ExecuteReader())
            {
                primaryKey = record[3].ToString();
            }
            connection.Close();
            return primaryKey;
        }

        /// <summary>
        /// The live set that update() writes from, so edits made to its rows are exactly what gets
        /// sent.
        /// </summary>
        public DataSet DataSource
        {
            get
            {
                return this._ds;
            }
        }

        public static string ConnectionString
        {
            get
            {
                return _connectionString;
            }
            set
            {
                _connectionString = value;
            }
        }

        /// <summary>
        /// Needs at least one result table. The DataTableCollection indexer throws when the command
        /// filled none; RowCount has the same requirement.
        /// </summary>
        public DataTable Table
        {
            get
            {
                return this._ds.Tables[0];
            }
        }

        public int RowCount
        {
            get
            {
                return this._ds.Tables[0].Rows.Count;
            }
        }

        /// <summary>
        /// Releases the set, builder, adapter, command and connection in that order, skipping any
        /// that are null.
        /// </summary>
        public void Dispose()
        {
            if (this._ds != null)
            {
                this._ds.Dispose();
            }
            if (this._builder != null)
            {
                this._builder.Dispose();
            }
            if (this._da != null)
            {
                this._da.Dispose();
            }
            if (this._cmm != null)
            {
                this._cmm.Dispose();
            }
            if (this._cnn != null)
            {
                this._cnn.Dispose();
            }
        }
    }
}
