// Stand-in for the Enterprise Library Data Access Block: a Database that runs stored procedures
// on MariaDB through MySqlConnector, with only the members that Back end and its callers use.
using System;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// A database reached through one connection string.
    /// </summary>
    public class Database
    {
        private string sbConnectionString;

        public Database(string iConnectionString)
        {
            sbConnectionString = iConnectionString;
        }

        #region Commands

        /// <summary>
        /// A stored-procedure command, with no parameters yet.
        /// </summary>
        public DbCommand GetStoredProcCommand(string iStoredProcedureName)
        {
            return new MySqlCommand(iStoredProcedureName) { CommandType = CommandType.StoredProcedure };
        }

        /// <summary>
        /// A stored-procedure command whose parameters are discovered from the server and take the
        /// values by position.
        /// </summary>
        public DbCommand GetStoredProcCommand(string iStoredProcedureName, params object[] iParameterValues)
        {
            MySqlCommand cmd = (MySqlCommand)GetStoredProcCommand(iStoredProcedureName);
            using (MySqlConnection connection = new MySqlConnection(sbConnectionString))
            {
                connection.Open();
                cmd.Connection = connection;
                MySqlCommandBuilder.DeriveParameters(cmd);
            }
            if (cmd.Parameters.Count != iParameterValues.Length)
                throw new InvalidOperationException(string.Format(
                    "The procedure {0} takes {1} parameters, and {2} values were given.",
                    iStoredProcedureName, cmd.Parameters.Count, iParameterValues.Length));
            for (int i = 0; i < iParameterValues.Length; i++)
                cmd.Parameters[i].Value = iParameterValues[i] ?? DBNull.Value;
            return cmd;
        }

        /// <summary>
        /// Adds an input parameter to the command.
        /// </summary>
        public void AddInParameter(DbCommand iCommand, string iName, DbType iDbType, object iValue)
        {
            DbParameter parameter = iCommand.CreateParameter();
            parameter.ParameterName = iName;
            parameter.DbType = iDbType;
            parameter.Direction = ParameterDirection.Input;
            parameter.Value = iValue ?? DBNull.Value;
            iCommand.Parameters.Add(parameter);
        }

        #endregion Commands

        #region Execution

        /// <summary>
        /// Runs the command on a connection of its own and returns the count the server gives.
        /// </summary>
        public int ExecuteNonQuery(DbCommand iCommand)
        {
            using (MySqlConnection connection = new MySqlConnection(sbConnectionString))
            {
                connection.Open();
                iCommand.Connection = connection;
                return iCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the command; closing the reader closes its connection.
        /// </summary>
        public IDataReader ExecuteReader(DbCommand iCommand)
        {
            MySqlConnection connection = new MySqlConnection(sbConnectionString);
            try
            {
                connection.Open();
                iCommand.Connection = connection;
                return iCommand.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        #endregion Execution
    }
}
