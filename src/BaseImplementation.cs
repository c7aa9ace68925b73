using System;
namespace Zendanex.Servicios.DataAccess.Base
{
	/// <summary>
    /// Summary description for BaseImplementation
    /// </summary>    
    public class BaseImplementation : MarshalByRefObject
    {



        /// <summary>
        /// The name of the connexion to supply to AC Data Access.
        /// </summary>
        protected String connexionOLTP;
        /// <summary>
        /// The LOG and AUD names are loaded the same way as OLTP, from their own appSettings keys.
        /// </summary>
        protected String connexionLOG;
        protected String connexionAUD;
        
        protected BaseImplementation() 
        {
            // Each value is read once, when the instance is built; a missing key leaves the field
            // null rather than throwing.
            connexionOLTP = System.Configuration.ConfigurationSettings.AppSettings[Constants.ConnexionNameOLTP];
            connexionLOG = System.Configuration.ConfigurationSettings.AppSettings[Constants.ConnexionNameLOG];
            connexionAUD = System.Configuration.ConfigurationSettings.AppSettings[Constants.ConnexionNameAUD];          
        }
        


    }
}
