using CommonClassLib.Types.Db.DataAccess;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonClassLib.Accessor.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 日報データテーブルの読み書き（キーは工数ID）
    /// </summary>
    public class 日報データテーブルTableAccessor : TableAccessor<日報データテーブルTableDataSetType>
    {
        public 日報データテーブルTableAccessor(PostgreSQLAccess db)
            : base(db, "日報データテーブル", "工数ID")
        {
        }
    }
}
