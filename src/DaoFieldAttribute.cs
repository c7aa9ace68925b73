/*
 * Marks a property or field as a mapped column, with its name, SQL type, length, scale and key,
 * null and identity flags. DaoObjectAttribute.GetObjectAttribute collects these from a class's
 * public properties and files each one under its upper-cased Name.
 */
using System;
using System.Data;

namespace Zendanex.Servicios.DataAccess.Base
{
    /// <summary>
    /// AllowMultiple false limits each member to one column mapping.
    /// </summary>
    [System.AttributeUsage(
        AttributeTargets.Property | AttributeTargets.Field,
        AllowMultiple = false,
        Inherited = true)]
    public class DaoFieldAttribute : System.Attribute
    {
        private bool boNullAllow;
        public bool NullAllow
        {
            get { return boNullAllow; }
            set { boNullAllow = value; }
        }
        private int inFieldLength;
        public int Length
        {
            get { return inFieldLength; }
            set { inFieldLength = value; }
        }
        private int inFieldScale;
        public int Scale
        {
            get { return inFieldScale; }
            set { inFieldScale = value; }
        }
        private string sbFieldName;
        public string Name
        {
            get { return sbFieldName; }
            set { sbFieldName = value; }
        }
        private string sbDBTypeName;
        public string DBTypeName
        {
            get { return sbDBTypeName; }
            set { sbDBTypeName = value; }
        }
        private SqlDbType eFieldType;
        public SqlDbType Type
        {
            get { return eFieldType; }
            set { eFieldType = value; }
        }

        private bool boKey;
        public bool IsKey
        {
            get { return boKey; }
            set { boKey = value; }
        }
        private bool boIdentity;
        public bool IsIdentity
        {
            get
            {
                return boIdentity;
            }
            set
            {
                boIdentity = value;
            }
        }

        private object objDefaultValue = null;
        public object DefaultValue
        {
            get { return objDefaultValue; }
            set { objDefaultValue = value; }
        }


        /// <summary>
        /// The name is upper-cased here, so a null name throws NullReferenceException. No
        /// constructor sets DefaultValue, so it stays null until it is assigned as a named
        /// argument.
        /// </summary>
        public DaoFieldAttribute(string istFieldName, SqlDbType iinFieldType, int iFieldLength,
            int iFieldScale, bool iboKey, bool iboNullAllow, Boolean iboIdentity)
        {
            sbFieldName = istFieldName.ToUpper();
            inFieldLength = iFieldLength;
            inFieldScale = iFieldScale;
            eFieldType = iinFieldType;
            boIdentity = iboIdentity;
            boNullAllow = iboNullAllow;
            boKey = iboKey;

        }
        /// <summary>
        /// Shorthand for a plain column: length and scale 0, not a key, nulls allowed, not
        /// identity.
        /// </summary>
        public DaoFieldAttribute(string isbFieldName, SqlDbType iType)
                   : this(isbFieldName, iType, 0, 0, false, true, false)
        {
        }
        public DaoFieldAttribute(string isbFieldName, SqlDbType iType,
                   int iFieldLength, int iFieldScale)
                   : this(isbFieldName, iType, iFieldLength, iFieldScale, false, true, false)
        {
        }
        /// <summary>
        /// Leaves Name null unless it is given as a named argument; GetObjectAttribute calls
        /// ToUpper on Name, so a property marked with this bare form needs Name set.
        /// </summary>
        public DaoFieldAttribute()
        {
        }
    }
}
