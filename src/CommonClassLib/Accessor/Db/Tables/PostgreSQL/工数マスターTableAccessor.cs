/*
 * Binds the generic table accessor to the 工数マスター table, with 工数ID as key, and adds no queries of
 * its own.
 */
using CommonClassLib.Types.Db.DataAccess;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonClassLib.Accessor.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 工数マスターの読み書き（キーは工数ID）
    /// </summary>
    public class 工数マスターTableAccessor : TableAccessor<工数マスターTableDataSetType>
    {
        public 工数マスターTableAccessor(PostgreSQLAccess db)
            : base(db, "工数マスター", "工数ID")
        {
        }
    }
}
