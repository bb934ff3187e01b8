/*
 * Turns master-data lists and a database query into data for selection lists. Most methods fetch a
 * list through a GetDatas call and copy it into a new DataTable, one row per item, naming each
 * column after the matching field descriptor's Name. The work-detail and indication-number tables
 * also get added single-space rows. Indication numbers come from a DISTINCT query on 業務マスター that
 * leaves out every 訪問ランク名 value; each number keeps one row and is shown as "no(jobname)" through
 * AppendJobName. Each method rethrows any exception it catches, and the class holds no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonProcessLib.DirectDbAccess.process;
using CommonProcessLib.Process;

namespace DailyReportRegister.Data
{
    public class GetDataCells
    {
        /// <summary>
        /// Returns two columns, 工程ID as int and 工程名 as string, in the order ProductionInfo.GetDatas
        /// gives them. An empty list yields a table with both columns and no rows.
        /// </summary>
        public static DataTable GetProductionData()
        {
            try
            {
                DataTable dt = new DataTable();

                List<工程マスターTableDataSetType> processColl = ProductionInfo.GetDatas();

                dt.Columns.Add(new DataColumn(工程マスターTableFieldsType.工程ID.Name, typeof(int)));
                dt.Columns.Add(new DataColumn(工程マスターTableFieldsType.工程名.Name, typeof(string)));

                foreach (var item in processColl)
                {
                    dt.Rows.Add(item.工程ID, item.工程名);
                }

                return dt;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns four columns: 作業ID, 作業名, 工程ID and 判定区分. It adds one row per work item, in list
        /// order.
        /// </summary>
        public static DataTable GetWorkData()
        {
            try
            {
                DataTable dt = new DataTable();

                List<作業マスターTableDataSetType> workColl = WorkInfo.GetDatas();

                dt.Columns.Add(new DataColumn(作業マスターTableFieldsType.作業ID.Name, typeof(int)));
                dt.Columns.Add(new DataColumn(作業マスターTableFieldsType.作業名.Name, typeof(string)));
                dt.Columns.Add(new DataColumn(作業マスターTableFieldsType.工程ID.Name, typeof(int)));
                dt.Columns.Add(new DataColumn(作業マスターTableFieldsType.判定区分.Name, typeof(string)));

                foreach (var item in workColl)
                {
                    dt.Rows.Add(item.作業ID, item.作業名, item.工程ID, item.判定区分);
                }

                return dt;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Reads the detail master and the work master, so the result has one row per detail plus
        /// one more per work item. With 5 details and 3 work items it holds 8 rows.
        /// </summary>
        public static DataTable GetWorkDetailData()
        {
            try
            {
                DataTable dt = new DataTable();

                List<作業詳細マスターTableDataSetType> workDetailColl = WorkDetailInfo.GetDatas();

                dt.Columns.Add(new DataColumn(作業詳細マスターTableFieldsType.作業詳細ID.Name, typeof(int)));
                dt.Columns.Add(new DataColumn(作業詳細マスターTableFieldsType.作業詳細名.Name, typeof(string)));
                dt.Columns.Add(new DataColumn(作業詳細マスターTableFieldsType.工程ID.Name, typeof(int)));
                dt.Columns.Add(new DataColumn(作業詳細マスターTableFieldsType.作業ID.Name, typeof(int)));

                foreach (var item in workDetailColl)
                {
                    dt.Rows.Add(item.作業詳細ID, item.作業詳細名, item.工程ID, item.作業ID);
                }

                ///コンボボックス用にブランク行を生成
                List<作業マスターTableDataSetType> workColl = WorkInfo.GetDatas();
                foreach (var item in workColl)
                {
                    // Each added row uses int.MaxValue as its 作業詳細ID and a single space as its
                    // name. It takes the 工程ID and 作業ID of one work item, so every work item gets
                    // its own blank entry.
                    dt.Rows.Add(int.MaxValue,
                                " ",
                                item.工程ID,
                                item.作業ID);
                }

                return dt;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies each formatted indication number into a single string column, then adds a
        /// single-space row at the end. An empty list still gives a table with one row.
        /// </summary>
        public static DataTable GetWorkIndicationNoData()
        {
            try
            { 
                DataTable dt = new DataTable();

                List<object> collection = GetWorkIndicationNoDataForList();

                dt.Columns.Add(new DataColumn(日報データテーブルTableFieldsType.作業指示書No.Name, typeof(string)));

                foreach (var item in collection)
                {
                    dt.Rows.Add(item.ToString());
                }

                dt.Rows.Add(" ");

                return dt;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Builds an exclusion filter from the visit-rank names, runs the query and keeps the first
        /// row of each indication number, formatted through AppendJobName.
        /// </summary>
        public static List<object> GetWorkIndicationNoDataForList()
        {
            try
            {
                /////訪問ランクマスターから訪問ランクのみ指示書Noのコンボデータから除外する
                List<訪問ランクマスターTableDataSetType> visitRank = VisitRankInfo.GetDatas();

                string whereNoQuery = string.Empty;
                int count = 0;
                // The first name is joined with " where " and each later one with " and ". For
                // names A and B this gives " where 集計用指示書no <> 'A' and 集計用指示書no <> 'B'". With no
                // visit ranks the filter is empty and every row is read.
                foreach (var item in visitRank)
                {
                    if (count == 0)
                    {
                        whereNoQuery += string.Format("{0}", " where ");
                    }
                    else
                    {
                        whereNoQuery += string.Format("{0}", " and ");
                    }

                    // A null name is treated as empty, and each single quote is doubled so the
                    // value stays inside its SQL string literal.
                    whereNoQuery += string.Format("集計用指示書no <> '{0}'", (item.訪問ランク名 ?? string.Empty).Replace("'", "''"));

                    count++;
                }

                // Because numbers are sorted descending and job names ascending within a number,
                // the first row read for each number holds its alphabetically first job name.
                var query = string.Format("SELECT DISTINCT 集計用指示書no, jobname FROM 業務マスター {0} ORDER BY 集計用指示書no DESC, jobname ASC",
                                        whereNoQuery);

                
                DbAccesser db = new DbAccesser();

                List<object> indNames = new List<object>();

                List<List<object>> readCollection = db.SelectData(query);

                string oldIndicationNo = string.Empty;
                // Each row is compared only with the number kept just before it. This drops
                // repeats only because the sort keeps rows with the same number next to each
                // other.
                foreach (var item in readCollection)
                {
                    if (!oldIndicationNo.Equals(item[0].ToString()))
                    {
                        string jobName = item[1].ToString();

                        string indicationNoEdit = AppendJobName(item[0].ToString(), jobName);

                        indNames.Add(indicationNoEdit);

                        oldIndicationNo = item[0].ToString();
                    }
                }

                return indNames;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Turns a null or empty job name into an empty one and cuts it to at most 10 characters,
        /// then returns "no(job)". With no "123" and job "ABCDEFGHIJKL" the result is
        /// "123(ABCDEFGHIJ)"; with a null job it is "123()".
        /// </summary>
        public static string AppendJobName(string no, string jobName)
        {
            try
            {
                string ret;

                /////JOB名がnullの場合はブランクをセットする
                if (string.IsNullOrEmpty(jobName))
                {
                    jobName = string.Empty;
                }

                /////JOB名の文字列長が制限より大きい場合はＪＯＢ名を制限にあわせてカットする
                if (jobName.Length > 10)
                {
                    // Remove(10) drops everything from index 10 onward, which keeps the first 10
                    // characters.
                    jobName = jobName.Remove(10);
                }

                /////指示書No+ＪＯＢ名の文字列で返却する
                ret = string.Format("{0}({1})", no, jobName);

                return ret;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns 訪問ランクID as int and 訪問ランク名 as string, one row per visit rank, in list order.
        /// </summary>
        public static DataTable GetVisitRankData()
        {
            try
            {
                DataTable dt = new DataTable();

                List<訪問ランクマスターTableDataSetType> visitRankColl = VisitRankInfo.GetDatas();

                dt.Columns.Add(new DataColumn(訪問ランクマスターTableFieldsType.訪問ランクID.Name, typeof(int)));
                dt.Columns.Add(new DataColumn(訪問ランクマスターTableFieldsType.訪問ランク名.Name, typeof(string)));

                foreach (var item in visitRankColl)
                {
                    dt.Rows.Add(item.訪問ランクID, item.訪問ランク名);
                }

                return dt;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
            }
        }
    }
}
