/*
 * Opens a connection by its connectionStrings name and turns SQL plus a flat list of parameter
 * names and values into a command. It then runs that command as a table read, a scalar or a
 * non-query. Query, Scalar and Execute each open their own connection and dispose of it before
 * returning.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace BCC.Core
{
    /// <summary>
    /// ADO.NET access to a database named in connectionStrings, through the provider that the
    /// connection string names; values always go in as parameters (name, value, name, value...).
    /// </summary>
    public static class Database
    {
        public static DbConnection Open(string name = "authStore")
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            // The factory comes from the entry's ProviderName; a name that is missing from
            // connectionStrings leaves settings null and throws here.
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            connection.Open();
            return connection;
        }

        public static DbCommand Command(DbConnection connection, string sql, params object[] nameValuePairs)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            // The list is read two at a time, so ("@id", 5) adds one parameter @id = 5; an odd
            // count throws IndexOutOfRangeException on the last name.
            for (int i = 0; i < nameValuePairs.Length; i += 2)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = (string)nameValuePairs[i];
                // A null value becomes DBNull, so it reaches the database as SQL NULL.
                parameter.Value = nameValuePairs[i + 1] ?? System.DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        public static DataTable Query(string name, string sql, params object[] nameValuePairs)
        {
            using (DbConnection connection = Open(name))
            using (DbDataReader reader = Command(connection, sql, nameValuePairs).ExecuteReader())
            {
                DataTable table = new DataTable();
                // Load reads all rows before the using blocks close the reader and the connection.
                table.Load(reader);
                return table;
            }
        }

        public static object Scalar(string name, string sql, params object[] nameValuePairs)
        {
            using (DbConnection connection = Open(name))
                return Command(connection, sql, nameValuePairs).ExecuteScalar();
        }

        public static int Execute(string name, string sql, params object[] nameValuePairs)
        {
            using (DbConnection connection = Open(name))
                return Command(connection, sql, nameValuePairs).ExecuteNonQuery();
        }
    }
}
