// Stand-in for Oracle's ODP.NET driver (Oracle.DataAccess.Client), which cannot be had here.
// It holds only the members that FinancialLibrary calls and hands every command on to MySqlConnector
// against the MariaDB server (sql_mode=ORACLE) that holds the project's schema in db/.
// - Parameters bind by position, as ODP.NET does when BindByName is not set.
// - A stored-procedure command becomes CALL name(...); RefCursor parameters are left out of the call,
//   and the procedure's result sets stand for them, in order (Table, Table1, ... for a DataSet).
//   OUT values come back through session variables into the parameters' Value; a text OUT value longer
//   than the parameter's Size fails the call, as ODP.NET's bind buffer holds no more.
// - Each command runs in one transaction: committed once it and its OUT values are read, rolled back
//   (when the transaction is disposed uncommitted) if it fails, so a failed call leaves nothing stored.
// - A text command runs as written; its :name binds are taken in the order they appear.
// - Open() checks the server once; each command then takes a pooled connection of its own and gives
//   it back, so connections that the library never closes hold no server connection.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using MySqlConnector;

namespace Oracle.DataAccess.Client
{
    public enum OracleDbType { Char, Clob, Int32, RefCursor, Varchar2 }

    public class OracleException : Exception
    {
        /// <summary>
        /// ODP.NET gives OracleException no public constructor and adds error details such as
        /// Number and Errors; this one carries only the message and, when wrapped, the
        /// MySqlConnector error as inner exception.
        /// </summary>
        public OracleException(string message, Exception inner) : base(message, inner) { }
    }

    public class OracleParameter
    {
        // the name is not used: parameters bind by position
        public OracleParameter(string parameterName, object value)
        {
            Value = value;
        }

        public OracleParameter(string parameterName, OracleDbType type)
        {
            OracleDbType = type;
        }

        public OracleParameter(string parameterName, OracleDbType type, ParameterDirection direction)
            : this(parameterName, type)
        {
            Direction = direction;
        }

        public OracleParameter(string parameterName, OracleDbType type, object value, ParameterDirection direction)
            : this(parameterName, type, direction)
        {
            Value = value;
        }

        /// <summary>
        /// Read-only and internal here, set only by the constructors, whereas ODP.NET exposes
        /// OracleDbType as a public settable property; a parameter built from a name and a value
        /// stays Varchar2 here.
        /// </summary>
        internal OracleDbType OracleDbType { get; } = OracleDbType.Varchar2;
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public object Value { get; set; }
        public int Size { get; set; }

        internal object BindValue()
        {
            if (Value == null) return DBNull.Value;
            if (Value is char c) return c.ToString();
            return Value;
        }

        internal void SetOutput(object value)
        {
            if (value is byte[] bytes) value = Encoding.UTF8.GetString(bytes);
            if (value == null || value is DBNull) Value = DBNull.Value;
            else if (OracleDbType == OracleDbType.Int32) Value = Convert.ToInt32(value);
            else if (value.ToString().Length > Size)
                throw new OracleException("ORA-06502: PL/SQL: numeric or value error: character string buffer too small", null);
            else Value = value.ToString();
        }
    }

    public class OracleParameterCollection : IEnumerable<OracleParameter>
    {
        readonly List<OracleParameter> parameters = new List<OracleParameter>();

        public OracleParameter Add(OracleParameter parameter)
        {
            parameters.Add(parameter);
            return parameter;
        }

        public void Clear() { parameters.Clear(); }

        /// <summary>
        /// Count and the indexer are internal here, while ODP.NET's collection makes them public
        /// and also indexes by parameter name.
        /// </summary>
        internal int Count => parameters.Count;
        internal OracleParameter this[int index] => parameters[index];
        internal int IndexOf(OracleParameter parameter) => parameters.IndexOf(parameter);

        public IEnumerator<OracleParameter> GetEnumerator() => parameters.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Unlike ODP.NET's connection, this one is not IDisposable, so it cannot sit in a using
    /// statement.
    /// </summary>
    public class OracleConnection
    {
        public string ConnectionString { get; set; }
        public ConnectionState State { get; private set; } = ConnectionState.Closed;

        public void Open()
        {
            using (MySqlConnection connection = CreateServerConnection())
            {
                try { connection.Open(); }
                catch (MySqlException ex) { throw new OracleException(ex.Message, ex); }
            }
            State = ConnectionState.Open;
        }

        public void Close()
        {
            // Only the State flag changes; unlike ODP.NET's Close, there is no held connection to
            // hand back to a pool.
            State = ConnectionState.Closed;
        }

        internal MySqlConnection CreateServerConnection()
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(ConnectionString);
            builder.AllowUserVariables = true;
            return new MySqlConnection(builder.ConnectionString);
        }
    }

    public class OracleCommand
    {
        public OracleCommand() { }

        public OracleCommand(string commandText, OracleConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public OracleConnection Connection { get; set; }
        public string CommandText { get; set; }
        public CommandType CommandType { get; set; } = CommandType.Text;
        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        public int ExecuteNonQuery()
        {
            int affected = 0;
            Run(reader => { do { while (reader.Read()) { } } while (reader.NextResult()); affected = reader.RecordsAffected; });
            return CommandType == CommandType.StoredProcedure ? -1 : affected;
        }

        internal void Run(Action<MySqlDataReader> readResults)
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("Connection must be open for this operation");
            List<OracleParameter> outputs = new List<OracleParameter>();
            try
            {
                using (MySqlConnection connection = Connection.CreateServerConnection())
                {
                    connection.Open();
                    using (MySqlTransaction transaction = connection.BeginTransaction())
                    {
                        using (MySqlCommand command = connection.CreateCommand())
                        {
                            command.Transaction = transaction;
                            command.CommandText = CommandType == CommandType.StoredProcedure
                                ? BuildCall(command, outputs) : BindText(command);
                            using (MySqlDataReader reader = command.ExecuteReader())
                                readResults(reader);
                        }
                        if (outputs.Count > 0)
                            ReadOutputs(transaction, outputs);
                        transaction.Commit();
                    }
                }
            }
            catch (MySqlException ex)
            {
                throw new OracleException(ex.Message, ex);
            }
        }

        string BuildCall(MySqlCommand command, List<OracleParameter> outputs)
        {
            List<string> arguments = new List<string>();
            for (int i = 0; i < Parameters.Count; i++)
            {
                OracleParameter parameter = Parameters[i];
                if (parameter.OracleDbType == OracleDbType.RefCursor)
                    continue;
                if (parameter.Direction == ParameterDirection.Input)
                {
                    command.Parameters.AddWithValue("@p" + i, parameter.BindValue());
                    arguments.Add("@p" + i);
                }
                else
                {
                    arguments.Add("@o" + i);
                    outputs.Add(parameter);
                }
            }
            return "CALL " + CommandText + "(" + string.Join(", ", arguments) + ")";
        }

        void ReadOutputs(MySqlTransaction transaction, List<OracleParameter> outputs)
        {
            List<string> names = new List<string>();
            foreach (OracleParameter parameter in outputs)
                names.Add("@o" + Parameters.IndexOf(parameter));
            using (MySqlCommand command = new MySqlCommand("SELECT " + string.Join(", ", names), transaction.Connection, transaction))
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                reader.Read();
                for (int i = 0; i < outputs.Count; i++)
                    outputs[i].SetOutput(reader.GetValue(i));
            }
        }

        // :name placeholders outside quoted text become positional parameters
        string BindText(MySqlCommand command)
        {
            StringBuilder text = new StringBuilder();
            char quote = '\0';
            int next = 0;
            for (int i = 0; i < CommandText.Length; i++)
            {
                char c = CommandText[i];
                if (quote != '\0') { if (c == quote) quote = '\0'; }
                else if (c == '\'' || c == '"') quote = c;
                else if (c == ':' && i + 1 < CommandText.Length && (char.IsLetter(CommandText[i + 1]) || CommandText[i + 1] == '_'))
                {
                    while (i + 1 < CommandText.Length && (char.IsLetterOrDigit(CommandText[i + 1]) || CommandText[i + 1] == '_')) i++;
                    command.Parameters.AddWithValue("@p" + next, Parameters[next].BindValue());
                    text.Append("@p" + next++);
                    continue;
                }
                text.Append(c);
            }
            return text.ToString();
        }
    }

    public class OracleDataAdapter
    {
        public OracleCommand SelectCommand { get; set; }
        public DataTableMappingCollection TableMappings { get; } = new DataTableMappingCollection();

        public int Fill(DataTable dataTable)
        {
            int rows = 0;
            SelectCommand.Run(reader => rows = Load(reader, dataTable));
            return rows;
        }

        public int Fill(DataSet dataSet)
        {
            int rows = 0;
            SelectCommand.Run(reader =>
            {
                int index = 0;
                do
                {
                    if (reader.FieldCount == 0) continue;
                    string source = index == 0 ? "Table" : "Table" + index;
                    string name = TableMappings.Contains(source) ? TableMappings[source].DataSetTable : source;
                    DataTable table = dataSet.Tables.Contains(name) ? dataSet.Tables[name] : dataSet.Tables.Add(name);
                    rows += Load(reader, table);
                    index++;
                } while (reader.NextResult());
            });
            return rows;
        }

        static int Load(MySqlDataReader reader, DataTable table)
        {
            for (int i = 0; i < reader.FieldCount; i++)
                if (!table.Columns.Contains(reader.GetName(i)))
                    table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
            int rows = 0;
            while (reader.Read())
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < reader.FieldCount; i++)
                    row[reader.GetName(i)] = reader.GetValue(i);
                table.Rows.Add(row);
                rows++;
            }
            return rows;
        }
    }
}
