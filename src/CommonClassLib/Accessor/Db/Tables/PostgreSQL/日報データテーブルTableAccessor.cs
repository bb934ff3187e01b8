/*
 * Reads and writes the 日報データテーブル table through the shared TableAccessor base, keyed on 工数ID, and
 * adds one bulk delete by man-hour ID.
 */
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

        /// <summary>工数IDに属する工数詳細の日報（日報の工数IDは工数詳細ID）をすべて削除する</summary>
        public int DeleteByManHour(int manDayID)
        {
            // A man-hour ID with no detail rows makes the subquery empty, so IN matches nothing
            // and no report is deleted.
            return this.DeleteBy("工数ID IN (SELECT 工数詳細ID FROM 工数詳細マスター WHERE 工数ID = @p0)", manDayID);
        }
    }
}
