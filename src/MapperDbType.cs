/*
 * Static helpers turn reader column values into CLR values and map DBNull to a fixed fallback: 0,
 * false, DateTime.MinValue or Guid.Empty. Callers therefore cannot tell a stored zero or false
 * from a null.
 */
using System;

namespace Zendanex.Servicios.DataAccess.Base
{
    public class MapperDbType
    {
         /// <summary>
         /// An instance field equal to GetDateTime's null fallback; the static mappers do not read
         /// it.
         /// </summary>
         public readonly DateTime  DateTimeNull = DateTime.MinValue;
         
          /// <summary>
          /// No DBNull check is needed here: Convert.ToString returns an empty string for DBNull.
          /// </summary>
          public static string GetString(object iObj)
            { 
                
                return Convert.ToString(iObj);

            }



          public static decimal GetDecimal(object iObj)
            {

                return Convert.IsDBNull(iObj) ? 0 : Convert.ToDecimal(iObj);

            }

          public static Boolean GetBool(object iObj)
          {
              return Convert.IsDBNull(iObj) ? false : Convert.ToBoolean(iObj);

          }
          public static Int32 GetInt(object iObj)
          {

              return Convert.IsDBNull(iObj) ? 0 : Convert.ToInt32(iObj);
          }

          public static Int64 GetInt64(object iObj)
          {

              return Convert.IsDBNull(iObj) ? 0 : Convert.ToInt64(iObj);
          }

          public static Double GetDouble(object iObj)
          {

              return Convert.IsDBNull(iObj) ? 0 : Convert.ToDouble(iObj);
          }

          public static DateTime GetDateTime(object iObj)
          {
              // A cast, not a conversion: a value that is not a DateTime throws
              // InvalidCastException instead of being parsed.
              return Convert.IsDBNull(iObj) ? DateTime.MinValue : (DateTime)iObj;
        }

          public static Guid GetGuid(object iObj)
          {
              // A null maps to Guid.Empty, like the other mappers' fixed values.
              return Convert.IsDBNull(iObj) ? Guid.Empty : (Guid)iObj;
          }
    }
}
