// Stand-in for the Enterprise Library Data Access Block: DatabaseFactory makes a Database from a
// connectionStrings entry of the application's config file.
using System;
using System.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        /// <summary>
        /// The Database of the named connection string.
        /// </summary>
        public static Database CreateDatabase(string iName)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[iName];
            if (settings == null)
                throw new ConfigurationErrorsException(string.Format(
                    "The connection string {0} is not in the configuration file.", iName));
            return new Database(settings.ConnectionString);
        }
    }
}
