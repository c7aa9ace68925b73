using System;
using System.Diagnostics;

namespace Zendanex.Servicios.DataAccess.Base
{
    /// <summary>
    /// Excepcion lanzada cuandse se presenta un error en el acceso a datos
    /// </summary>
    public class DataAccessException : ApplicationException
    {
        /// <summary>
        /// The message is a composite format string, so literal braces in it must be doubled or
        /// string.Format throws a FormatException.
        /// </summary>
        public DataAccessException(string Message, params object[] args)
            : base(string.Format(Message, args))
        {
            // Each construction writes the full exception text to debug output, and this happens
            // before anything catches it.
            Debug.Print(this.ToString());
        }

        public DataAccessException(Exception iInnerException, string Message, params object[] args)
            : base(string.Format(Message, args), iInnerException)
        {
            Debug.Print(this.ToString());
        }
    }
}
