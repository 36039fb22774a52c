/*
 * Writes property bags as rows through one SQL connection: BeginTransaction opens it, each Insert
 * runs a parameterized insert on it, and Commit closes it.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace Apworks.Storage
{
    /// <summary>
    /// A storage on SQL Server; its connection enlists in the ambient transaction, which decides
    /// the outcome.
    /// </summary>
    public class SqlStorage : IStorage
    {
        private readonly string connectionString;
        private SqlConnection connection;

        public SqlStorage(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void BeginTransaction()
        {
            // Insert needs this connection, so BeginTransaction must be called first.
            connection = new SqlConnection(connectionString);
            connection.Open();
        }

        public void Insert<T>(PropertyBag propertyBag)
        {
            // T must carry a TableAttribute, or this line throws.
            string table = typeof(T).GetCustomAttribute<TableAttribute>().Name;
            // For DomainEventDataObject this gives insert into [DomainEvents] ([Id], ..., [Data])
            // values (@Id, ..., @Data).
            string sql = string.Format("insert into [{0}] ({1}) values ({2})", table,
                string.Join(", ", propertyBag.Keys.Select(key => "[" + key + "]")),
                string.Join(", ", propertyBag.Keys.Select(key => "@" + key)));
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                foreach (var pair in propertyBag)
                    command.Parameters.AddWithValue("@" + pair.Key, pair.Value);
                command.ExecuteNonQuery();
            }
        }

        public void Commit()
        {
            // Only closes the connection; nothing is committed here.
            connection.Close();
        }
    }
}
