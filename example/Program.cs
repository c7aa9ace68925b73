/*
 * Shows a full round trip on the CLIENTE table. Cliente carries the column attributes, and
 * ClienteDao supplies the static loaders and parameter fillers that the base DAO calls back.
 * ClienteService builds that DAO on the database named by connexionOLTP. Main inserts five rows,
 * reads them all, raises the first row's Saldo by 50 and writes it back. It then prints the full
 * list, one page, one record by Id and an Id-to-name dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Zendanex.Servicios.DataAccess.Base;

namespace Zendanex.Ejemplo
{
    /// <summary>
    /// A row of the table CLIENTE (example/schema.sql).
    /// </summary>
    [DaoObject("Cliente", EnumDBObjecType.Table, StoreProcSelectAllName = "spESBSelCLIENTE")]
    public class Cliente
    {
        /// <summary>
        /// ModelTests expects this field, upper-cased to ID, to be the table's key.
        /// </summary>
        [DaoField("Id", SqlDbType.Int, 0, 0, true, false, true)]
        public int Id { get; set; }
        [DaoField("Nombre", SqlDbType.VarChar, 50, 0)]
        public string Nombre { get; set; }
        [DaoField("Saldo", SqlDbType.Decimal, 12, 2)]
        public decimal Saldo { get; set; }
    }

    /// <summary>
    /// The DAO of CLIENTE, with its loaders and parameter fillers.
    /// </summary>
    public class ClienteDao : DaoBaseCRUD<Cliente>
    {
        public ClienteDao() { }

        public ClienteDao(Database iDB) : base(iDB) { }

        /// <summary>
        /// Called once per row. MapperDbType turns a DBNull column into 0, an empty string or 0m
        /// instead of failing.
        /// </summary>
        public static void Load(Cliente iRecord, IDataReader iReader)
        {
            iRecord.Id = MapperDbType.GetInt(iReader["Id"]);
            iRecord.Nombre = MapperDbType.GetString(iReader["Nombre"]);
            iRecord.Saldo = MapperDbType.GetDecimal(iReader["Saldo"]);
        }

        /// <summary>
        /// Fills one dictionary entry: the Id, as text, is the key and Nombre is the value, so Id 3
        /// gives the pair "3" = its name.
        /// </summary>
        public static void LoadWithKey(out string iKey, ref string iValue, IDataReader iReader)
        {
            iKey = MapperDbType.GetString(iReader["Id"]);
            iValue = MapperDbType.GetString(iReader["Nombre"]);
        }

        /// <summary>
        /// Sends no Id, so the server supplies it; callers read the rows back to learn their Ids.
        /// </summary>
        public static void InsertParameters(Cliente iRecord, Database iDatabase, DbCommand iCmd)
        {
            iDatabase.AddInParameter(iCmd, "iNombre", DbType.String, iRecord.Nombre);
            iDatabase.AddInParameter(iCmd, "iSaldo", DbType.Decimal, iRecord.Saldo);
        }

        /// <summary>
        /// Puts iId first and then reuses InsertParameters, so an update sends the same name and
        /// balance parameters as an insert.
        /// </summary>
        public static void UpdateParameters(Cliente iRecord, Database iDatabase, DbCommand iCmd)
        {
            iDatabase.AddInParameter(iCmd, "iId", DbType.Int32, iRecord.Id);
            InsertParameters(iRecord, iDatabase, iCmd);
        }
    }

    /// <summary>
    /// A service that hands its DAO the database named by connexionOLTP.
    /// </summary>
    public class ClienteService : BaseImplementation
    {
        public readonly ClienteDao Dao;

        public ClienteService()
        {
            Dao = new ClienteDao(DatabaseFactory.CreateDatabase(connexionOLTP));
        }
    }

    public static class Program
    {
        public static void Main()
        {
            ClienteDao dao = new ClienteService().Dao;
            for (int i = 1; i <= 5; i++)
                dao.Insert(new Cliente { Nombre = "Cliente " + i, Saldo = i * 100 }, ClienteDao.InsertParameters);

            IList<Cliente> list = dao.GetList(ClienteDao.Load);
            Cliente first = list[0];
            first.Saldo += 50;
            // Whatever row the select-all returns first is changed; a row holding 100 is written
            // back as 150.
            dao.Update(first, ClienteDao.UpdateParameters);

            Console.WriteLine("List:");
            foreach (Cliente record in dao.GetList(ClienteDao.Load))
                Console.WriteLine("  {0} {1} {2}", record.Id, record.Nombre, record.Saldo);
            Console.WriteLine("Page 2 of size 2:");
            // Page 2 of size 2 skips the first two matches and returns the third and fourth, as
            // the paging test checks with pages of 10.
            foreach (Cliente record in dao.GetListByPage("spESBSelCLIENTEPage", ClienteDao.Load, 2, 2, "Cliente"))
                Console.WriteLine("  {0} {1} {2}", record.Id, record.Nombre, record.Saldo);
            // The text "Id n" only labels the call; it ends the error message raised when more
            // than one row matches.
            Cliente one = dao.GetRecord("spESBGetCLIENTE", ClienteDao.Load, "Id " + first.Id, first.Id);
            Console.WriteLine("Record {0}: {1} {2}", one.Id, one.Nombre, one.Saldo);
            Console.WriteLine("Dictionary:");
            foreach (KeyValuePair<string, string> pair in dao.GetDictionary("spESBDicCLIENTE", ClienteDao.LoadWithKey, "Cliente"))
                Console.WriteLine("  {0} = {1}", pair.Key, pair.Value);
        }
    }
}
