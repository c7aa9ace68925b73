/*
 * Checks the pieces the DAO rests on without a database. It covers the attributes read from
 * Cliente and from the test classes below, the null and value conversions of MapperDbType, and the
 * message formatting of DataAccessException. It also checks the connection names that
 * BaseImplementation exposes to services.
 */
using System;
using System.Data;
using Xunit;
using Zendanex.Ejemplo;
using Zendanex.Servicios.DataAccess.Base;

namespace Zendanex.Servicios.DataAccess.Base.Tests
{
    /// <summary>
    /// Has field attributes but no DaoObject, so GetObjectAttribute returns null for it.
    /// </summary>
    public class Persona
    {
        [DaoField("Documento", SqlDbType.VarChar)]
        public string Documento { get; set; }
    }

    /// <summary>
    /// A view: the test expects inserts to be refused while select, update and delete stay allowed.
    /// </summary>
    [DaoObject("vwEmpleado", EnumDBObjecType.View)]
    public class Empleado : Persona
    {
        [DaoField(Name = "Cargo")]
        public string Cargo { get; set; }
    }

    public class Servicio : BaseImplementation
    {
        /// <summary>
        /// Exposes the three inherited connection names so the test can compare them with
        /// Constants.
        /// </summary>
        public string[] Names { get { return new[] { connexionOLTP, connexionLOG, connexionAUD }; } }
    }

    /// <summary>
    /// The attributes, mappers, errors and configuration names that the DAO jobs rest on.
    /// </summary>
    public class ModelTests
    {
        [Fact]
        public void ObjectAttributeDescribesTheClass()
        {
            DaoObjectAttribute table = DaoObjectAttribute.GetObjectAttribute(typeof(Cliente));
            // Names are upper-cased, so "Cliente" becomes "CLIENTE", while the select-all
            // procedure name keeps its case.
            Assert.Equal("CLIENTE", table.Name);
            Assert.Equal("spESBSelCLIENTE", table.StoreProcSelectAllName);
            Assert.True(table.InsertAllow && table.SelectAllow && table.UpdateAllow && table.DeleteAllow);
            // Field keys are upper-cased too and follow declaration order.
            Assert.Equal(new[] { "ID", "NOMBRE", "SALDO" }, table.Fields.Keys);
            Assert.True(table.Fields["ID"].IsKey);

            DaoObjectAttribute view = DaoObjectAttribute.GetObjectAttribute(typeof(Empleado));
            Assert.Equal("VWEMPLEADO", view.Name);
            Assert.False(view.InsertAllow);
            Assert.True(view.SelectAllow && view.UpdateAllow && view.DeleteAllow);
            // The subclass's own field comes before the inherited Documento.
            Assert.Equal(new[] { "CARGO", "DOCUMENTO" }, view.Fields.Keys);

            Assert.Null(DaoObjectAttribute.GetObjectAttribute(typeof(Persona)));
        }

        [Fact]
        public void MapperDbTypeMapsNullsAndValues()
        {
            // DBNull maps to each type's default: an empty string, zero, false, DateTime.MinValue
            // or Guid.Empty.
            object nul = DBNull.Value;
            Assert.Equal("", MapperDbType.GetString(nul));
            Assert.Equal(0m, MapperDbType.GetDecimal(nul));
            Assert.False(MapperDbType.GetBool(nul));
            Assert.Equal(0, MapperDbType.GetInt(nul));
            Assert.Equal(0L, MapperDbType.GetInt64(nul));
            Assert.Equal(0d, MapperDbType.GetDouble(nul));
            Assert.Equal(DateTime.MinValue, MapperDbType.GetDateTime(nul));
            Assert.Equal(Guid.Empty, MapperDbType.GetGuid(nul));

            Guid id = Guid.NewGuid();
            DateTime date = new DateTime(2026, 12, 13);
            Assert.Equal("12", MapperDbType.GetString(12));
            Assert.Equal(2.5m, MapperDbType.GetDecimal(2.5));
            Assert.True(MapperDbType.GetBool(1));
            Assert.Equal(42, MapperDbType.GetInt(42L));
            // The value 5000000000 is past the int range, so this checks that the decimal-to-long
            // path keeps it whole.
            Assert.Equal(5000000000L, MapperDbType.GetInt64(5000000000m));
            Assert.Equal(1.5d, MapperDbType.GetDouble(1.5m));
            Assert.Equal(date, MapperDbType.GetDateTime(date));
            Assert.Equal(id, MapperDbType.GetGuid(id));
        }

        [Fact]
        public void DataAccessExceptionFormatsAndKeepsTheInner()
        {
            Assert.Equal("No row 7 in CLIENTE", new DataAccessException("No row {0} in {1}", 7, "CLIENTE").Message);
            InvalidOperationException inner = new InvalidOperationException();
            // With an inner exception, the inner comes first and the format and its arguments
            // follow.
            DataAccessException error = new DataAccessException(inner, "Failed {0}", "insert");
            Assert.Equal("Failed insert", error.Message);
            Assert.Same(inner, error.InnerException);
        }

        [Fact]
        public void BaseImplementationReadsTheConnexionNames()
        {
            Assert.Equal(new[] { Constants.ConnexionNameOLTP, Constants.ConnexionNameLOG, Constants.ConnexionNameAUD }, new Servicio().Names);
        }
    }
}
