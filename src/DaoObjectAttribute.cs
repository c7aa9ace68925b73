/*
 * Describes the database object a class maps to and holds its column list. GetObjectAttribute
 * reads the class-level instance from a type, then walks the type's public properties and adds
 * each DaoFieldAttribute to it, keyed by upper-cased column name. DaoBaseSelect keeps that result
 * in a static field per record type, and it and DaoBaseCRUD take Name and StoreProcSelectAllName
 * from it to pick stored procedures. The allow flags follow only from the object type, while
 * callers set the Use*Proc flags.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;

namespace Zendanex.Servicios.DataAccess.Base
{
    /// <summary>
    /// Values start at 1; a cast 0 or any other unnamed value matches neither constructor case and
    /// leaves all four allow flags false.
    /// </summary>
    public enum EnumDBObjecType
    {
        Table = 1,
        View = 2
    }
    /// <summary>
    /// GetObjectAttribute asks for attributes with inherit set to false, so it finds only an
    /// attribute declared on the type itself, not one on a base class.
    /// </summary>
    [System.AttributeUsage( AttributeTargets.Class, AllowMultiple = false, Inherited = true )]
    public class DaoObjectAttribute : System.Attribute
    {
        private string sbObjectName;
        private Boolean boAllowInsert;
        private Boolean boAllowUpdate;
        private Boolean boAllowSelect;
        private Boolean boAllowDelete;
        /// <summary>
        /// Only the six-argument constructor or the setters change these; the other constructors
        /// keep them false.
        /// </summary>
        private bool boUseInsertProc = false;
        private bool boUseUpdateProc = false;
        private bool boUseDeleteProc = false;
        private bool boUseSelectProc = false;
        /// <summary>
        /// Empty until set as a named argument; DaoBaseSelect.GetList without a procedure name runs
        /// the procedure named here.
        /// </summary>
        private string sbStoreProcSelectAllName = "";
        private string sbStoreProcSelectPageName = "";

        private EnumDBObjecType eObjectType;

        /// <summary>
        /// Keyed by upper-cased column name; SortedList keeps the keys ordered and rejects
        /// duplicates.
        /// </summary>
        private SortedList<string, DaoFieldAttribute> paFields;
        /// <summary>
        /// The object name is upper-cased. The four allow flags follow only from the object type: a
        /// table allows everything, and a view allows select, update and delete but not insert.
        /// </summary>
        public DaoObjectAttribute(string isbObjectName, EnumDBObjecType iObjType,
          SortedList<string, DaoFieldAttribute> ipaField)
        {
            // Example: "cuenta" becomes "CUENTA", and DaoBaseCRUD then calls "spESBInsCUENTA" and
            // "spESBUpdCUENTA". A null name throws NullReferenceException.
            this.sbObjectName = isbObjectName.ToUpper();
            this.eObjectType = iObjType;
            this.paFields = ipaField;
            boAllowInsert = false;
            boAllowUpdate = false;
            boAllowSelect = false;
            boAllowDelete = false;
            switch (iObjType)
            {
                case EnumDBObjecType.Table:
                    boAllowInsert = true;
                    boAllowUpdate = true;
                    boAllowSelect = true;
                    boAllowDelete = true;
                    break;
                case EnumDBObjecType.View:
                    boAllowSelect = true;
                    boAllowUpdate = true;
                    boAllowDelete = true;
                    break;
            }
        }
        /// <summary>
        /// Starts with an empty field list for GetObjectAttribute to fill.
        /// </summary>
        public DaoObjectAttribute(string isbObjectName, EnumDBObjecType iObjType)
           : this(isbObjectName,
                iObjType,
              new SortedList<string, DaoFieldAttribute>())
        {
        }

        /// <summary>
        /// Chains to the main constructor first, so the allow flags still follow iObjType before
        /// the four Use flags are stored.
        /// </summary>
        public DaoObjectAttribute(string isbObjectName, EnumDBObjecType iObjType,bool iUseSelectProc,
            bool iUseInsertProc, bool iUseUpdateProc, bool iUseDeleteProc)
            : this(isbObjectName,
                iObjType,
              new SortedList<string, DaoFieldAttribute>())
        {
            boUseInsertProc = iUseInsertProc;
            boUseUpdateProc = iUseUpdateProc;
            boUseDeleteProc = iUseDeleteProc;
            boUseSelectProc = iUseSelectProc;
        }
        public string Name
        {
            get{return sbObjectName;}
        }

        public Boolean InsertAllow
        {
            get { return boAllowInsert; }

        }
        public Boolean UpdateAllow
        {
            get { return boAllowUpdate; }

        }
        public Boolean DeleteAllow
        {
            get { return boAllowDelete; }

        }

        public Boolean SelectAllow
        {
            get { return boAllowSelect; }

        }

        public Boolean UseInsertProc
        {
            get
            {
                return boUseInsertProc;
            }
            set
            {
                boUseInsertProc = value;
            }

        }
        public Boolean UseUpdateProc
        {
            get
            {
                return boUseUpdateProc;
            }
            set
            {
                boUseUpdateProc = value;
            }

        }
        public Boolean UseDeleteProc
        {
            get
            {
                return boUseDeleteProc;
            }
            set
            {
                boUseDeleteProc = value;
            }

        }
        public Boolean UseSelectProc
        {
            get
            {
                return boUseSelectProc;
            }
            set
            {
                boUseSelectProc = value;
            }

        }

        public string StoreProcSelectAllName
        {
            get
            {
                return sbStoreProcSelectAllName;
            }
            set
            {
                sbStoreProcSelectAllName = value;
            }
        }

        public string StoreProcSelectPageName
        {
            get
            {
                return sbStoreProcSelectPageName;
            }
            set
            {
                sbStoreProcSelectPageName = value;
            }
        }

        public EnumDBObjecType EObjectType
        {
            get { return eObjectType; }
            set { eObjectType = value; }
        }

        /// <summary>
        /// The setter replaces the whole list, and later AddField calls add to the replacement; a
        /// null list makes AddField throw.
        /// </summary>
        public SortedList<string, DaoFieldAttribute> Fields
        {
            get { return paFields; }
            set { paFields = value; }
        }
        /// <summary>
        /// SortedList.Add throws ArgumentException on a key already present, so two properties
        /// mapped to the same column name, even with names that differ only in case before
        /// upper-casing, make GetObjectAttribute fail.
        /// </summary>
        public void AddField(DaoFieldAttribute iField)
        {
            this.paFields.Add(iField.Name, iField);

        }

        /// <summary>
        /// Get a DAO class attributes.
        /// </summary>
        public static DaoObjectAttribute GetObjectAttribute(Type iType)
        {
            // Returns null when iType has no DaoObjectAttribute of its own; otherwise returns that
            // attribute after adding every DaoFieldAttribute found on iType's public properties.
            System.Reflection.PropertyInfo[] paProperty = null;
            DaoObjectAttribute DaoObjectAttribute = null;
            try
            {
                object[] arAttr = iType.GetCustomAttributes(false);

                for (int i = 0; i < arAttr.Length; i++)
                {
                    if (arAttr[i] is DaoObjectAttribute)
                    {
                        DaoObjectAttribute = (DaoObjectAttribute)arAttr[i];
                        //We Get the properties from the class calling BaseSelect.
                        paProperty = iType.GetProperties();
                    }
                }

                // Both variables are set together in the loop above, so this returns only when no
                // class attribute was found.
                if (DaoObjectAttribute == null && paProperty == null)
                    return null;
                 //For each properties get it's attributes.
                for (int intPro = 0; intPro < paProperty.Length; intPro++)
                {
                    System.Reflection.PropertyInfo Prop = paProperty[intPro];
                    object[] arPropAttr = Prop.GetCustomAttributes(false);
                    for (int i = 0; i < arPropAttr.Length; i++)
                    {
                        if (arPropAttr[i] is DaoFieldAttribute)
                        {
                            DaoFieldAttribute FieldAttr = (DaoFieldAttribute)arPropAttr[i];
                            // The constructors already upper-case, but a Name given through the
                            // setter may not be, so keys are upper-cased here as well.
                            FieldAttr.Name = FieldAttr.Name.ToUpper();
                            DaoObjectAttribute.AddField(FieldAttr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Debug.Print runs only in debug builds; the bare throw rethrows with the original
                // stack trace.
                Debug.Print("Error {0}", ex);
                throw;
            }
            return DaoObjectAttribute;
           
        }




    }
}
