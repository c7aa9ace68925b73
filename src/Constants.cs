/*
 * Holds three connection names; BaseImplementation reads them as appSettings keys, and
 * DaoBaseSelect passes the OLTP one directly to DatabaseFactory.
 */
namespace Zendanex.Servicios.DataAccess.Base
{
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	public class Constants
	{
		public const string ConnexionNameOLTP = "Zendanex.SQL.OLTP.Conexion";
        public const string ConnexionNameLOG = "Zendanex.SQL.LOG.Conexion";
        public const string ConnexionNameAUD = "Zendanex.SQL.AUD.Conexion";

		public Constants()
		{
		
		}
	}
}
