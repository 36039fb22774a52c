// Stand-in for SQL Server's command parameters, handed on to Mono.Data.Sqlite's.
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    /// <summary>
    /// The parameters of a <see cref="SqlCommand"/>.
    /// </summary>
    public class SqlParameterCollection
    {
        private readonly SqliteParameterCollection parameters;

        internal SqlParameterCollection(SqliteParameterCollection parameters)
        {
            this.parameters = parameters;
        }

        public void AddWithValue(string parameterName, object value)
        {
            parameters.AddWithValue(parameterName, value);
        }
    }
}
