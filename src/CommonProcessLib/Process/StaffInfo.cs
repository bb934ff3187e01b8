/*
 * Loads 社員マスター rows and wraps each in StaffData. GetData opens its own connection and throws when
 * the ID has no row. GetWithoutGoOffWorkDay returns every staff member without a leaving date, in
 * ID order.
 */
using System;
using System.Collections.Generic;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonProcessLib.Types;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 社員情報
    /// </summary>
    public static class StaffInfo
    {
        /// <summary>社員IDの社員を取得する（いなければ例外）</summary>
        public static StaffData GetData(int staffID)
        {
            var data = Query.SelectOne<社員マスターTableDataSetType>("SELECT * FROM 社員マスター WHERE 社員ID = @p0", staffID);
            if (data == null)
            {
                // A missing row is raised as an error instead of being returned as null. For
                // example, ID 42 yields a message naming 42.
                throw new Exception(string.Format("社員ID {0} の社員が登録されていません。", staffID));
            }
            return new StaffData(data);
        }

        /// <summary>退社日の無い社員を社員ID順に取得する</summary>
        public static List<StaffData> GetWithoutGoOffWorkDay()
        {
            return Query.Select<社員マスターTableDataSetType>("SELECT * FROM 社員マスター WHERE 退社日 IS NULL ORDER BY 社員ID")
                        .ConvertAll(data => new StaffData(data));
        }
    }
}
