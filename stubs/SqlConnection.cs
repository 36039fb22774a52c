// Stand-in for SQL Server's connection: the database named by Initial Catalog is the SQLite file
// <catalog>.db in the temporary folder, opened through Mono.Data.Sqlite.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    /// <summary>
    /// A connection to the SQLite file that stands for the catalog.
    /// </summary>
    public class SqlConnection : IDisposable
    {
        internal readonly SqliteConnection Connection;

        public SqlConnection(string connectionString)
        {
            string catalog = (string)new DbConnectionStringBuilder { ConnectionString = connectionString }["Initial Catalog"];
            Connection = new SqliteConnection("Data Source=" + Path.Combine(Path.GetTempPath(), catalog + ".db"));
        }

        /// <summary>
        /// Opens the connection; it enlists in the ambient transaction, if any.
        /// </summary>
        public void Open()
        {
            Connection.Open();
        }

        public void Close()
        {
            Connection.Close();
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }
}
