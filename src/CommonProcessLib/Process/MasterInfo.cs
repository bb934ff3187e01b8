/*
 * Reads rows from the master tables through Query. The list methods open their own connection and
 * return rows in key order. Every GetData2 runs inside the caller's open connection and
 * transaction, and returns null when nothing matches. WorkInfo.GetData and GetDataForDailyReport
 * return an empty default row instead of null. SystemInformationMaster.GetData returns whatever
 * row the table yields first.
 */
using System.Collections.Generic;
using CommonClassLib.Types.Db.Tables.PostgreSQL;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 工程マスターの情報
    /// </summary>
    public static class ProductionInfo
    {
        public static List<工程マスターTableDataSetType> GetDatas()
        {
            // Rows come back in 工程ID order, so callers can use the list directly for display or
            // selection.
            return Query.Select<工程マスターTableDataSetType>("SELECT * FROM 工程マスター ORDER BY 工程ID");
        }

        public static 工程マスターTableDataSetType GetData2(int productionID)
        {
            return Query.SelectOneInTransaction<工程マスターTableDataSetType>("SELECT * FROM 工程マスター WHERE 工程ID = @p0", productionID);
        }
    }

    /// <summary>
    /// 作業マスターの情報
    /// </summary>
    public static class WorkInfo
    {
        /// <summary>
        /// The full key of 作業マスター, shared by GetData and GetData2, so that the two differ only in
        /// connection handling and in what they return when no row is found.
        /// </summary>
        private const string SELECT_BY_KEY = "SELECT * FROM 作業マスター WHERE 工程ID = @p0 AND 作業ID = @p1";

        public static List<作業マスターTableDataSetType> GetDatas()
        {
            return Query.Select<作業マスターTableDataSetType>("SELECT * FROM 作業マスター ORDER BY 工程ID, 作業ID");
        }

        public static List<作業マスターTableDataSetType> GetDatasBy(int productionID)
        {
            return Query.Select<作業マスターTableDataSetType>("SELECT * FROM 作業マスター WHERE 工程ID = @p0 ORDER BY 作業ID", productionID);
        }

        /// <summary>作業を取得する（無ければ判定区分の無い空の行）</summary>
        public static 作業マスターTableDataSetType GetData(int productionID, int workID)
        {
            // With the ?? fallback, callers never receive null; a missing work item shows up as a
            // row with default field values.
            return Query.SelectOne<作業マスターTableDataSetType>(SELECT_BY_KEY, productionID, workID) ?? new 作業マスターTableDataSetType();
        }

        public static 作業マスターTableDataSetType GetData2(int productionID, int workID)
        {
            // Unlike GetData, this returns null when no row matches.
            return Query.SelectOneInTransaction<作業マスターTableDataSetType>(SELECT_BY_KEY, productionID, workID);
        }
    }

    /// <summary>
    /// 作業詳細マスターの情報
    /// </summary>
    public static class WorkDetailInfo
    {
        public static List<作業詳細マスターTableDataSetType> GetDatas()
        {
            return Query.Select<作業詳細マスターTableDataSetType>("SELECT * FROM 作業詳細マスター ORDER BY 工程ID, 作業ID, 作業詳細ID");
        }

        public static List<作業詳細マスターTableDataSetType> GetDatasBy(int productionID, int workID)
        {
            return Query.Select<作業詳細マスターTableDataSetType>(
                "SELECT * FROM 作業詳細マスター WHERE 工程ID = @p0 AND 作業ID = @p1 ORDER BY 作業詳細ID", productionID, workID);
        }

        public static 作業詳細マスターTableDataSetType GetData2(int productionID, int workID, int workDetailID)
        {
            return Query.SelectOneInTransaction<作業詳細マスターTableDataSetType>(
                "SELECT * FROM 作業詳細マスター WHERE 工程ID = @p0 AND 作業ID = @p1 AND 作業詳細ID = @p2", productionID, workID, workDetailID);
        }
    }

    /// <summary>
    /// 訪問ランクマスターの情報
    /// </summary>
    public static class VisitRankInfo
    {
        public static List<訪問ランクマスターTableDataSetType> GetDatas()
        {
            return Query.Select<訪問ランクマスターTableDataSetType>("SELECT * FROM 訪問ランクマスター ORDER BY 訪問ランクID");
        }

        public static 訪問ランクマスターTableDataSetType GetData2(string visitRankID)
        {
            // The ID is parsed before any query runs, so "3" searches for 3. Non-numeric text
            // throws FormatException, and null throws ArgumentNullException.
            return Query.SelectOneInTransaction<訪問ランクマスターTableDataSetType>(
                "SELECT * FROM 訪問ランクマスター WHERE 訪問ランクID = @p0", int.Parse(visitRankID));
        }
    }

    /// <summary>
    /// 業務マスター（作業指示書）の情報
    /// </summary>
    public static class BusinessDataInfo
    {
        /// <summary>
        /// 集計用指示書no の業務を、作業指示書 No の一覧と同じ JOBname（jobname 順で最初のもの）で取得する。無ければ空の行
        /// </summary>
        public static 業務マスターTableDataSetType GetDataForDailyReport(string no)
        {
            // If several rows share the number, the one whose jobname sorts first is chosen. If
            // none match, a default row is returned.
            return Query.SelectOne<業務マスターTableDataSetType>(
                "SELECT * FROM 業務マスター WHERE 集計用指示書no = @p0 ORDER BY jobname ASC LIMIT 1", no) ?? new 業務マスターTableDataSetType();
        }

        public static 業務マスターTableDataSetType GetData2(string no)
        {
            // This orders by 業務ID, so it can pick a different row than GetDataForDailyReport for
            // the same number, and it gives null when there is none.
            return Query.SelectOneInTransaction<業務マスターTableDataSetType>(
                "SELECT * FROM 業務マスター WHERE 集計用指示書no = @p0 ORDER BY 業務ID LIMIT 1", no);
        }
    }

    /// <summary>
    /// システム情報マスターの情報
    /// </summary>
    public static class SystemInformationMaster
    {
        public static システム情報マスターTableDataSetType GetData()
        {
            // There is no WHERE or ORDER BY clause: the first row returned is used, or null if the
            // table is empty.
            return Query.SelectOne<システム情報マスターTableDataSetType>("SELECT * FROM システム情報マスター");
        }
    }
}
