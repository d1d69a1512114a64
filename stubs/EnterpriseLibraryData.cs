// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data, which no registry serves here:
// runs a stored procedure on MariaDB, its values given by position.
using System.Data;
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public class Database
    {
        private readonly string connectionString;

        public Database(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DataSet ExecuteDataSet(string storedProcedureName, params object[] parameterValues)
        {
            using (var connection = new MySqlConnection(connectionString))
            using (var command = new MySqlCommand(storedProcedureName, connection) { CommandType = CommandType.StoredProcedure })
            {
                connection.Open();
                MySqlCommandBuilder.DeriveParameters(command);
                // Values are set by position with no count check, so fewer values leave parameters
                // unset, unlike Enterprise Library, which throws when the counts differ.
                for (int i = 0; i < parameterValues.Length; i++)
                    command.Parameters[i].Value = parameterValues[i];
                var dataSet = new DataSet();
                new MySqlDataAdapter(command).Fill(dataSet);
                return dataSet;
            }
        }
    }

    public static class DatabaseFactory
    {
        public static Database CreateDatabase(string connectionString, bool isConnectionString)
        {
            return new Database(connectionString);
        }
    }
}
