using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Zendanex.Servicios.DataAccess.Base
{
    /// <summary>
    /// class DaoBase for acces to data base.
    /// </summary>
    /// <typeparam name="TC"></typeparam>
    public class DaoBaseCRUD<TC> : DaoBaseSelect<TC>
         where TC : new()
    {
        /// <summary>
        /// The procedure names come from the upper-cased object name, for example spESBIns followed
        /// by the name. They are fixed once per TC.
        /// </summary>
        private static String spSqlInsert = "spESBIns" + DbTypeDef.Name;
        private static String spSqlUpdate = "spESBUpd" + DbTypeDef.Name;
        #region Constructors

        public DaoBaseCRUD()
        {
        }

        public DaoBaseCRUD(Database iDB)
            : this()
        {
            DB = iDB;
        }
        #endregion Constructors


        #region CRUD
       /// <summary>
       /// Insert
       /// </summary>
        public Int32 Insert(TC iRecord, DlOnParameters<TC> iParams)
        {
            //Worflow.
            //1. Get a store_proc command.
            DbCommand cmd = DB.GetStoredProcCommand(spSqlInsert);
            cmd.CommandTimeout = CommandTimeout;
            //2. Fill the parameter from iRecord with the help of iParamDel.
            iParams(iRecord, DB, cmd);
            //3. Excute the command.
            return DB.ExecuteNonQuery(cmd);
            
        }

        /// <summary>
        /// Insert
        /// </summary>
        public Int32 Insert(string StoreProcInsertName, TC iRecord, DlOnParameters<TC> iParams)
        {
            //Worflow.
            //1. Get a store_proc command.
            DbCommand cmd = DB.GetStoredProcCommand(StoreProcInsertName);
            cmd.CommandTimeout = CommandTimeout;

            //2. Fill the parameter from iRecord with the help of iParamDel.
            iParams(iRecord, DB, cmd);
            //3. Execute the command.
            return DB.ExecuteNonQuery(cmd);

        }

        /// <summary>
        /// Insert
        /// </summary>
        public Int32 Insert(String StoreProcInsertName, TC iRecord, Object iReference, DlOnParametersByRef<TC> iParams)
        {
            DbCommand cmd = DB.GetStoredProcCommand(StoreProcInsertName);
            cmd.CommandTimeout = CommandTimeout;
            //2. Fill the parameter from iRecord with the help of iParamDel.
            iParams(iRecord, iReference, DB, cmd);
            //3. Excute the command.
            return DB.ExecuteNonQuery(cmd);
        }

      
        public int Execute(string StoreProcName, params object[] iDBParams)
        {
            // Parameter values are matched to the procedure's parameters by position, through
            // discovery in the data access block.
            DbCommand cmd = DB.GetStoredProcCommand(StoreProcName, iDBParams);
            cmd.CommandTimeout = CommandTimeout;
            return DB.ExecuteNonQuery(cmd);
        }
        /// <summary>
        /// Update
        /// </summary>
        public Int32 Update(TC iRecord, DlOnParameters<TC> iParams)
        {
            //Worflow.
            //1. Get a store_proc command.
            DbCommand cmd = DB.GetStoredProcCommand(spSqlUpdate);
            cmd.CommandTimeout = CommandTimeout;
            //2. Fill the parameter from iRecord with the help of iParamDel.
            iParams(iRecord, DB, cmd);
            //3. Excute the command.
            return DB.ExecuteNonQuery(cmd);
        }



        /// <summary>
        /// Update
        /// </summary>
        public Int32 Update(string StoreProcUpdateName, params object[] iDBParams)
        {
            //Worflow.
            //1. Get a store_proc command.
            DbCommand cmd = DB.GetStoredProcCommand(StoreProcUpdateName, iDBParams);
            cmd.CommandTimeout = CommandTimeout;
            //3. Excute the command.
            return DB.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Update
        /// </summary>
        public Int32 Update(string StoreProcUpdateName, TC iRecord, DlOnParameters<TC> iParams)
        {
            //Worflow.
            //1. Get a store_proc command.
            DbCommand cmd = DB.GetStoredProcCommand(StoreProcUpdateName);
            cmd.CommandTimeout = CommandTimeout;
            //2. Fill the parameter from iRecord with the help of iParamDel.
            iParams(iRecord, DB, cmd);
            //3. Excute the command.
            return DB.ExecuteNonQuery(cmd);

        }
        #endregion CRUD

    }
}
