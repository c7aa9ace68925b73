/*
 * Callback shapes the DAO readers and writers take: loaders copy the current reader row into a
 * record or a key/value pair, and fillers bind a record onto a stored-procedure command.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace Zendanex.Servicios.DataAccess.Base
{
    public delegate void DlOnLoadData<TC>(TC Record);

    public delegate void DlOnLoadReaderWithKey(out string iKey, ref string iValue,  IDataReader iReader);

    public delegate void DlOnLoadReader<TC>(TC Record, IDataReader iReader);

    public delegate void DlOnParametersByRef<TC>(TC Record, Object iReference,Database iDatabase, DbCommand iCmd);

    public delegate void DlOnParameters<TC>(TC Record, Database iDatabase, DbCommand iCmd);

}
