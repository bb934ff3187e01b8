/*
 * Looks up daily-report, man-day and man-day-detail rows. The three daily-report methods share one
 * period-overlap condition, ordered by start time. GetDatasByForNULL opens its own connection.
 * GetDataForNoConnect instead uses the caller's open connection, and GetDatasByForRepetition adds
 * caller-supplied conditions. The *2 lookups for the master tables run inside the caller's
 * transaction and return null when no row matches.
 */
using System;
using System.Collections.Generic;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 日報データの情報
    /// </summary>
    public static class DailyReportDataInfo
    {
        /// <summary>社員の日報のうち、期間が [@p1, @p2] にかかるもの（終了時刻の無いものは開始時刻がその中にあるもの）</summary>
        private const string SELECT_BY_PERIOD = "SELECT * FROM 日報データテーブル WHERE 社員ID = @p0 AND 開始時刻 < @p2"
                                              + " AND (終了時刻 > @p1 OR (終了時刻 IS NULL AND 開始時刻 >= @p1))";
        /// <summary>
        /// ORDER is kept apart so that appended conditions can be placed before ORDER BY.
        /// </summary>
        private const string ORDER = " ORDER BY 開始時刻";

        /// <summary>
        /// Example with p1 = 9:00 and p2 = 10:00: a report from 8:30 to 9:30 matches, because it
        /// starts before 10:00 and ends after 9:00. A report from 10:00 to 11:00 does not match,
        /// because its start is not before 10:00. An unfinished report started at 9:15 matches.
        /// </summary>
        public static List<日報データテーブルTableDataSetType> GetDatasByForNULL(int staffID, DateTime startDate, DateTime endDate)
        {
            return Query.Select<日報データテーブルTableDataSetType>(SELECT_BY_PERIOD + ORDER, staffID, startDate, endDate);
        }

        public static List<日報データテーブルTableDataSetType> GetDataForNoConnect(int staffID, DateTime startDate, DateTime endDate)
        {
            return Query.Db.Select<日報データテーブルTableDataSetType>(SELECT_BY_PERIOD + ORDER, staffID, startDate, endDate);
        }

        /// <summary>GetDatasByForNULL に呼出し側の条件（" AND 工数ID &lt;&gt; n" など）を加えたもの</summary>
        public static List<日報データテーブルTableDataSetType> GetDatasByForRepetition(int staffID, DateTime startDate, DateTime endDate, string appendSql)
        {
            // appendSql is inserted verbatim after the WHERE conditions, so it must start with AND
            // and must use no parameters beyond @p0 to @p2.
            return Query.Select<日報データテーブルTableDataSetType>(SELECT_BY_PERIOD + appendSql + ORDER, staffID, startDate, endDate);
        }
    }

    /// <summary>
    /// 工数マスターの情報
    /// </summary>
    public static class manDayInfo
    {
        public static 工数マスターTableDataSetType GetData2(int staffID, DateTime date)
        {
            // date.Date drops the time of day, so 14:30 on a day still matches that day's row.
            return Query.SelectOneInTransaction<工数マスターTableDataSetType>(
                "SELECT * FROM 工数マスター WHERE 社員ID = @p0 AND 日付 = @p1", staffID, date.Date);
        }
    }

    /// <summary>
    /// 工数詳細マスターの情報
    /// </summary>
    public static class manDayDetailed
    {
        public static 工数詳細マスターTableDataSetType GetDatasByWorkDetailID2(int manDayDetailedID)
        {
            return Query.SelectOneInTransaction<工数詳細マスターTableDataSetType>(
                "SELECT * FROM 工数詳細マスター WHERE 工数詳細ID = @p0", manDayDetailedID);
        }

        public static 工数詳細マスターTableDataSetType GetDatasBy2(int? manDayID, int no3, int no4, DateTime startTime)
        {
            return Query.SelectOneInTransaction<工数詳細マスターTableDataSetType>(
                "SELECT * FROM 工数詳細マスター WHERE 工数ID = @p0 AND NO3 = @p1 AND NO4 = @p2 AND 開始時間 = @p3", manDayID, no3, no4, startTime);
        }
    }
}
