// Stand-in for SQL Server's command, run by Mono.Data.Sqlite on the connection's SQLite file.
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    /// <summary>
    /// A SQL statement run on a <see cref="SqlConnection"/>.
    /// </summary>
    public class SqlCommand : IDisposable
    {
        private readonly SqliteCommand command;

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            command = new SqliteCommand(cmdText, connection.Connection);
            Parameters = new SqlParameterCollection(command.Parameters);
        }

        public SqlParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the first column of the first row; an integer comes back as <c>int</c>, as
        /// SQL Server gives <c>count(*)</c>.
        /// </summary>
        public object ExecuteScalar()
        {
            object result = command.ExecuteScalar();
            return result is long ? (object)Convert.ToInt32(result) : result;
        }

        public void Dispose()
        {
            command.Dispose();
        }
    }
}
