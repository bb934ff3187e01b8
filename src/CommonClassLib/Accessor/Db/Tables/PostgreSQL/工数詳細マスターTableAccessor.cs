/*
 * Binds the generic accessor to 工数詳細マスター keyed by 工数詳細ID. It adds a select that matches 工数ID, NO3,
 * NO4 and 開始時間 together, and a delete of every row under one 工数ID.
 */
using System;
using CommonClassLib.Types.Db.DataAccess;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonClassLib.Accessor.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 工数詳細マスターの読み書き（キーは工数詳細ID）
    /// </summary>
    public class 工数詳細マスターTableAccessor : TableAccessor<工数詳細マスターTableDataSetType>
    {
        public 工数詳細マスターTableAccessor(PostgreSQLAccess db)
            : base(db, "工数詳細マスター", "工数詳細ID")
        {
        }

        /// <summary>日跨ぎした工数詳細の翌日分を取得する</summary>
        public bool SelectByKey2(int manDayID, int no3, int no4, DateTime startTime)
        {
            // The four arguments fill @p0 to @p3 in order, so their order must follow the
            // condition text.
            return this.SelectBy("工数ID = @p0 AND NO3 = @p1 AND NO4 = @p2 AND 開始時間 = @p3", manDayID, no3, no4, startTime);
        }

        /// <summary>工数IDに属する工数詳細をすべて削除する</summary>
        public int DeleteByManHour(int manDayID)
        {
            return this.DeleteBy("工数ID = @p0", manDayID);
        }
    }
}
