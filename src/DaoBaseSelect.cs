using System;
using System.Reflection;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.Generic;

namespace Zendanex.Servicios.DataAccess.Base
{
   /// <summary>
    /// class DaoBase for acces to data base.
    /// </summary>
    /// <typeparam name="TC"></typeparam>
    public  class DaoBaseSelect<TC> where TC : new()
    {
        /// <summary>
        /// These statics are computed once per closed TC type; an error in GetObjectAttribute
        /// surfaces as a TypeInitializationException.
        /// </summary>
        protected static PropertyInfo[] arProperties = typeof(TC).GetProperties();
        protected static DaoObjectAttribute DbTypeDef = DaoObjectAttribute.GetObjectAttribute(typeof(TC));

        /// <summary>
        /// Time out for execute procedure en seconds
        /// </summary>
        public Int32 CommandTimeout { get; set; }

        /// <summary>
        /// Permite retornar la base de datos OLTP o recibir la base de datos,
        /// como un parametro en el constructor.
        /// </summary>
        public Database DB
        {
            get 
            {
              // The database is created lazily from the OLTP connection name, unless a caller has
              // set one.
              if( DBDef == null )
                  DBDef = DatabaseFactory.CreateDatabase(Constants.ConnexionNameOLTP);
              return DBDef;
            }
            set 
            { 
                DBDef = value; 
            }
        }

        protected Database DBDef = null;
        #region Constructors

        public DaoBaseSelect()
        {
            CommandTimeout = 60;
           
        }

        public DaoBaseSelect(Database iDB)
            : this()
        {
            DB = iDB;
        }
        #endregion Constructors


        #region Select Methods

        /// <summary>
        /// Execute the queries and fill the TC class with the results.
        /// </summary>
        /// <param name="iStoreProcedureName">Store </param>
        /// <param name="iDBParams">Command paramenters</param>
        public IList<TC> GetList(string iStoreProcedureName, DlOnLoadReader<TC> iLoadDataRecord,
                     params object[] iDBParams)
        {
            
            //Get the StoreProc command.
            DbCommand cmd = null;
            // Stays null when there are no rows, so callers get null rather than an empty list.
            IList<TC> listRecord = null;
            //Ok to include multiple parameter in the command.
            if (iDBParams!=null && iDBParams.Length > 0)
                cmd = DB.GetStoredProcCommand(iStoreProcedureName, iDBParams);
            else
                cmd = DB.GetStoredProcCommand(iStoreProcedureName);

            cmd.CommandTimeout = CommandTimeout;

            DbDataReader dataReader = null;
            try
            {
                dataReader = DB.ExecuteReader(cmd) as DbDataReader;
                // The first Read picks between null and a list, and the do-while then consumes the
                // row it has already read.
                if (dataReader.Read())
                {
                    listRecord = new List<TC>();
                    do
                    {
                        TC Record = new TC();
                        // With no loader, rows are read but nothing is added, so the result is an
                        // empty list, not null.
                        if (iLoadDataRecord!=null)
                        {
                            iLoadDataRecord(Record, dataReader);
                            listRecord.Add(Record);

                        }
                    } while (dataReader.Read());
                }
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
            return listRecord;
        }

        /// <summary>
        /// Execute the default GetList.
        /// Get all the record from a table.
        /// </summary>
        public IList<TC> GetList(DlOnLoadReader<TC> iLoadDataRecord)
        {
            // This uses the procedure name from the class attribute, which defaults to an empty
            // string.
            return GetList(DbTypeDef.StoreProcSelectAllName,
                         iLoadDataRecord);
        }

        

        /// <summary>
        ///  Get a list of <T,TC> whre T derives from TC. Represent a dto
        ///  that consist of  more one conjunct class o class with more 
        ///  information , Example: Cuenta with it holder and bank accounts.
        /// </summary>
        /// <typeparam name="T">Dto calss that derives from class TC </typeparam>
        public IList<T> GetList<T>(DlOnLoadReader<TC> iLoadDataRecord)
            where T:TC,new ()
        {
            IList<T> listRecord = null;
            //Get the StoreProc command.
            DbCommand cmd = DB.GetStoredProcCommand(DbTypeDef.StoreProcSelectAllName);
            cmd.CommandTimeout = CommandTimeout;

            DbDataReader dataReader = null;
            try
            {
                dataReader = DB.ExecuteReader(cmd) as DbDataReader;
                if (dataReader.Read())
                {
                    listRecord = new List<T>();
                    do
                    {
                        T Record = new T();
                        if (iLoadDataRecord != null)
                        {
                            iLoadDataRecord(Record, dataReader);
                            listRecord.Add(Record);

                        }
                    } while (dataReader.Read());

                }
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
            return listRecord;
        }

        /// <summary>
        ///  Convert's the resultset of a page into a list.
        /// </summary>
        public IList<TC> GetListByPage(string iStoreProc, DlOnLoadReader<TC> iLoadDataRecord,
                    int iPage, int iMaximumRows, params object[] iDBParams)
        {
            return GetListByIndexRow(iStoreProc, iLoadDataRecord, GetStartIndexPage(iPage, iMaximumRows), iMaximumRows, iDBParams);
        }

        #region GetPageListByIndexRow

        /// <summary>
        /// Convert's the resultset into Pagelist
        /// </summary>
        public IList<TC> GetListByIndexRow(string iStoreProc, DlOnLoadReader<TC> iLoadDataRecord,
                    int startRowIndex, int maximumRows, params object[] iDBParams)
        {

            //Get the StoreProc command.
            IList<TC> listRecord = null;
            DbCommand cmd = null;


            // The iDBParams array must not be null, or the List constructor throws; the two row
            // bounds go after the caller's parameters.
            List<object> lstParam = new List<object>(iDBParams);
            lstParam.Add(startRowIndex);
            // This is the inclusive end row. Start 1 with size 10 gives 10 (rows 1 to 10); start
            // 11 with size 10 gives 20.
            lstParam.Add(startRowIndex+maximumRows -(startRowIndex>0?1:0));
            //Ok to include multiple parameter in the command.
            cmd= DB.GetStoredProcCommand(iStoreProc, lstParam.ToArray());

            cmd.CommandTimeout = CommandTimeout;
            DbDataReader dataReader = null;
            try
            {
                dataReader = DB.ExecuteReader(cmd) as DbDataReader;
                if (dataReader.Read())
                {
                    listRecord = new List<TC>();
                    // The schema table is fetched, but its result is discarded.
                    dataReader.GetSchemaTable();
                    do
                    {
                        TC Record = new TC();
                        if (iLoadDataRecord != null)
                        {
                            iLoadDataRecord(Record, dataReader);
                            listRecord.Add(Record);

                        }
                    } while (dataReader.Read());
                }
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
            return listRecord;
        }

        #endregion GetPageListByIndexRow

        /// <summary>
        ///  Get a record. Determine the procedure to return one record.
        /// </summary>
        public TC GetRecord(string iStoreProcedureName, DlOnLoadReader<TC> iLoadDataRecord, string iMessageError,
                    params object[] iDBParams)
        {
            TC record = default(TC);
            IList<TC> listRecords = GetList(iStoreProcedureName,
                                      iLoadDataRecord, iDBParams);
            // A null list means no rows, and then the default of TC is returned.
            if (listRecords != null)
            {
                // More than one row is an error, and its message is built from resource E0001 with
                // the caller's text.
                if (listRecords.Count > 1)
                    throw new Exception(String.Format(Zendanex.Servicios.DataAccess.Base.Properties.Resources.E0001, iMessageError));
                record = listRecords[0];
            }
            return record;
        }

        /// <summary>
        ///  Structure Dictionary object query's.
        /// </summary>
        public IDictionary<string, string> GetDictionary(string iStoreProcedureName, DlOnLoadReaderWithKey iLoadDataRecord,
                  params object[] iDBParams)
        {
            string pKey = string.Empty;
            DbCommand cmd = null;
            IDictionary<string, string> dictionaryReturn = null;
            //Ok to include multiple parameter in the command.
            if (iDBParams != null && iDBParams.Length > 0)
                cmd = DB.GetStoredProcCommand(iStoreProcedureName, iDBParams);
            else
                cmd = DB.GetStoredProcCommand(iStoreProcedureName);
            cmd.CommandTimeout = CommandTimeout;
            DbDataReader dataReader = null;
            try
            {
                dataReader = DB.ExecuteReader(cmd) as DbDataReader;
                if (dataReader.Read())
                {
                    dictionaryReturn = new Dictionary<string, string>();
                    do
                    {
                        pKey = string.Empty;

                        if (iLoadDataRecord != null)
                        {
                            string pValue = string.Empty;
                            // The loader must assign a key; a duplicate key makes Dictionary.Add
                            // throw, and the reader is still closed afterwards.
                            iLoadDataRecord(out pKey, ref pValue, dataReader);
                            dictionaryReturn.Add(pKey, pValue);

                        }
                    } while (dataReader.Read());

                }
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
            return dictionaryReturn;
        }
    

        #endregion

        /// <summary>
        /// Page 1 with size 10 gives 1; page 3 gives 21. Together with the end row above, pages
        /// are 1 to 10, 11 to 20, and so on; a start below 1 is raised to 1.
        /// </summary>
        public static Int32 GetStartIndexPage(int iPage, int iPageLength)
        {
            Int32 startRowIndex = ((iPage - 1) * iPageLength) + 1;
            if( startRowIndex <=0 )
                startRowIndex = 1;
            return startRowIndex;
        }
    
    }


}
