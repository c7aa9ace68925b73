/*
 * Runs each DAO operation of ClienteDao against a live MariaDB database and checks its results.
 * Every test instance gets a fresh random name prefix, so the rows one test inserts can be told
 * apart from all others in the shared CLIENTE table. InsertRows writes numbered rows with that
 * prefix and reads them back through spESBSelCLIENTENombre to learn the Ids the server gave them.
 * The later tests compare lists, pages, single records and dictionaries with those read-back rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;
using Zendanex.Ejemplo;
using Zendanex.Servicios.DataAccess.Base;

namespace Zendanex.Servicios.DataAccess.Base.Tests
{
    /// <summary>
    /// Derives from Cliente so the generic GetList can build it while still using the Cliente
    /// loader.
    /// </summary>
    public class ClienteDto : Cliente { }

    /// <summary>
    /// The DAO jobs on MariaDB, through ClienteDao and the default database of the config file.
    /// </summary>
    public class DaoTests
    {
        private readonly ClienteDao dao = new ClienteDao();
        /// <summary>
        /// The prefix is a "T", twelve hex digits and a space. xUnit makes a new instance for each
        /// test, so each test has its own prefix.
        /// </summary>
        private readonly string sbPrefix = "T" + Guid.NewGuid().ToString("N").Substring(0, 12) + " ";

        /// <summary>
        /// The two-digit suffix (01, 02 … 25) keeps the names' text order the same as their insert
        /// order.
        /// </summary>
        private List<Cliente> InsertRows(int iCount)
        {
            for (int i = 1; i <= iCount; i++)
                Assert.Equal(1, dao.Insert(new Cliente { Nombre = sbPrefix + i.ToString("D2"), Saldo = i }, ClienteDao.InsertParameters));
            // Rows are read back here because InsertParameters sends no Id.
            return dao.GetList("spESBSelCLIENTENombre", ClienteDao.Load, sbPrefix).ToList();
        }

        [Fact]
        public void GetListRunsTheProcedureWithParameters()
        {
            List<Cliente> rows = InsertRows(2);
            Assert.Equal(new[] { sbPrefix + "01", sbPrefix + "02" }, rows.Select(r => r.Nombre));
            Assert.Equal(2m, rows[1].Saldo);
            // When no row matches, the result is null rather than an empty list. A null loader
            // gives an empty list even when rows match.
            Assert.Null(dao.GetList("spESBSelCLIENTENombre", ClienteDao.Load, sbPrefix + "none"));
            Assert.Empty(dao.GetList("spESBSelCLIENTENombre", null, sbPrefix));
        }

        [Fact]
        public void GetListAllUsesTheSelectAllProcedure()
        {
            List<Cliente> rows = InsertRows(2);
            Assert.Contains(dao.GetList(ClienteDao.Load), r => r.Id == rows[0].Id && r.Nombre == rows[0].Nombre);
            IList<ClienteDto> dtos = dao.GetList<ClienteDto>(ClienteDao.Load);
            Assert.Contains(dtos, r => r.Id == rows[1].Id && r.Nombre == rows[1].Nombre);
        }

        [Fact]
        public void PagesHoldEachRowOnce()
        {
            // 25 rows in pages of 10: pages 1 and 2 are full, and page 3 holds rows 21 to 25.
            List<Cliente> rows = InsertRows(25);
            for (int page = 1; page <= 3; page++)
            {
                IList<Cliente> pageRows = dao.GetListByPage("spESBSelCLIENTEPage", ClienteDao.Load, page, 10, sbPrefix);
                Assert.Equal(rows.Skip((page - 1) * 10).Take(10).Select(r => r.Id), pageRows.Select(r => r.Id));
            }
            // Row indexes start at 1, so start 11 with count 5 is rows 11 to 15, the first half of
            // page 2.
            IList<Cliente> byIndex = dao.GetListByIndexRow("spESBSelCLIENTEPage", ClienteDao.Load, 11, 5, sbPrefix);
            Assert.Equal(rows.Skip(10).Take(5).Select(r => r.Id), byIndex.Select(r => r.Id));
            // A page number of 0 still starts at row 1.
            Assert.Equal(1, DaoBaseSelect<Cliente>.GetStartIndexPage(0, 10));
        }

        [Fact]
        public void GetRecordGivesOneRecordDefaultOrError()
        {
            List<Cliente> rows = InsertRows(2);
            Cliente record = dao.GetRecord("spESBGetCLIENTE", ClienteDao.Load, "one", rows[1].Id);
            Assert.Equal(rows[1].Nombre, record.Nombre);
            Assert.Null(dao.GetRecord("spESBGetCLIENTE", ClienteDao.Load, "none", -1));
            // The name procedure returns both rows, so the description "by name" ends the error
            // message.
            Exception error = Assert.Throws<Exception>(() => dao.GetRecord("spESBSelCLIENTENombre", ClienteDao.Load, "by name", sbPrefix));
            Assert.Equal("More than one record was found: by name", error.Message);
        }

        [Fact]
        public void GetDictionaryGivesKeyValuePairs()
        {
            List<Cliente> rows = InsertRows(2);
            IDictionary<string, string> pairs = dao.GetDictionary("spESBDicCLIENTE", ClienteDao.LoadWithKey, sbPrefix);
            Assert.Equal(rows.ToDictionary(r => r.Id.ToString(), r => r.Nombre), pairs);
        }

        [Fact]
        public void InsertFormsReturnTheCount()
        {
            Assert.Equal(1, dao.Insert(new Cliente { Nombre = sbPrefix + "a", Saldo = 1 }, ClienteDao.InsertParameters));
            Assert.Equal(1, dao.Insert("spESBInsCLIENTE", new Cliente { Nombre = sbPrefix + "b", Saldo = 2 }, ClienteDao.InsertParameters));
            // This form passes an extra object to the filler. Here the 7m reference becomes the
            // balance of a row whose own Saldo is unset.
            DlOnParametersByRef<Cliente> byRef = (Cliente iRecord, object iReference, Database iDatabase, DbCommand iCmd) =>
            {
                iDatabase.AddInParameter(iCmd, "iNombre", DbType.String, iRecord.Nombre);
                iDatabase.AddInParameter(iCmd, "iSaldo", DbType.Decimal, iReference);
            };
            Assert.Equal(1, dao.Insert("spESBInsCLIENTE", new Cliente { Nombre = sbPrefix + "c" }, 7m, byRef));
            IList<Cliente> rows = dao.GetList("spESBSelCLIENTENombre", ClienteDao.Load, sbPrefix);
            Assert.Equal(new[] { 1m, 2m, 7m }, rows.Select(r => r.Saldo));
        }

        [Fact]
        public void UpdateAndExecuteChangeTheRow()
        {
            Cliente row = InsertRows(1)[0];
            Func<Cliente> read = () => dao.GetRecord("spESBGetCLIENTE", ClienteDao.Load, "row", row.Id);
            row.Saldo = 10;
            Assert.Equal(1, dao.Update(row, ClienteDao.UpdateParameters));
            Assert.Equal(10m, read().Saldo);
            row.Saldo = 20;
            Assert.Equal(1, dao.Update("spESBUpdCLIENTE", row, ClienteDao.UpdateParameters));
            Assert.Equal(20m, read().Saldo);
            // The value form takes the procedure's parameters by position: Id, Nombre, Saldo.
            Assert.Equal(1, dao.Update("spESBUpdCLIENTE", row.Id, row.Nombre, 30m));
            Assert.Equal(30m, read().Saldo);
            Assert.Equal(1, dao.Execute("spESBUpdCLIENTE", row.Id, sbPrefix + "x", 40m));
            Assert.Equal(sbPrefix + "x", read().Nombre);
            Assert.Equal(40m, read().Saldo);
        }

        [Fact]
        public void DaoUsesTheDatabaseHandedIn()
        {
            // Building the Database only keeps the connection string, so the missing schema fails
            // only when a query runs.
            Database missing = new Database("Server=localhost;Database=zendanex_missing;User ID=zendanex;Password=zendanex");
            ClienteDao other = new ClienteDao(missing);
            Assert.ThrowsAny<DbException>(() => other.GetList(ClienteDao.Load));
            // DB can be swapped on a live DAO; after the swap, both DAOs see the same row count.
            other.DB = new ClienteService().Dao.DB;
            Assert.Equal(dao.GetList(ClienteDao.Load).Count, other.GetList(ClienteDao.Load).Count);
            dao.DB = missing;
            Assert.ThrowsAny<DbException>(() => dao.GetList(ClienteDao.Load));
        }
    }
}
