/*
 * Validates daily work-report rows shown in a DataGridView before they are saved. It checks for
 * missing start or end times, reversed or over-24-hour ranges, overlaps between grid rows,
 * overlaps with rows already stored in the database, and gaps between consecutive entries across a
 * business-day boundary. Grid checks pair Datas[i] with grid.Rows[i], so both must keep the same
 * order and length, and rows whose delete-flag cell converts to 1 are skipped. Failing rows get
 * StaticClass.ALERT_COLOR as their background, and checked rows are reset to Color.Empty. Database
 * checks exclude the IDs held in the grid and in deleteBuffer, so records being edited or deleted
 * are not compared with their own stored copies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using System.Windows.Forms;
using System.Diagnostics;
using DailyReportRegister.Static;
using CommonClassLib.Types.Db;
using CommonClassLib;
using CommonProcessLib.Process;
using CommonProcessLib.DirectDbAccess.process;
using CommonProcessLib.Types;

namespace DailyReportRegister.Check
{
    /// <summary>
    /// All members are static and the class keeps no state between calls, so the lists and grid
    /// passed in carry all the context each check needs.
    /// </summary>
    public class Check
    {
        //定数定義
        // 社員品質向上区分
        public const string DIVISION_ZERO = "0";
        public const string DIVISION_ONE = "1";
        public const string DIVISION_TWO = "2";

        /// <summary>
        /// 検索Check
        /// </summary>
        /// <returns></returns>
        public static bool CheckNoSetData(List<日報データテーブルTableDataSetType> Datas)
        {
            foreach (var data in Datas)
            {
            }
            // The result is true whatever Datas holds, including an empty list.
            return true;
        }

        /// <summary>
        /// 判定区分取得
        /// </summary>
        /// <param name="productionID"></param>
        /// <param name="workID"></param>
        /// <returns></returns>
        public static string GetJudgmentDivision(
                                int productionID,
                                int workID)
        {
            try
            {
                // Looks up the work record by production and work ID and returns its 判定区分 field;
                // if the lookup returns null, reading the field throws, and any exception reaches
                // the caller.
                var workData = WorkInfo.GetData(productionID, workID);
                return workData.判定区分;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// グリッドのデータチェック
        /// </summary>
        /// <param name="Datas"></param>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static bool CheckDataForDates(
            List<日報データテーブルTableDataSetType> Datas,
            List<int> deleteBuffer,
            DataGridView grid)
        {
            try
            {
                // Compares every unflagged row that has both times with every other such row; the
                // delete flag goes through Convert.ToInt32, so an empty (null) cell counts as 0
                // and the row is checked.
                for (int row = 0 ; row < Datas.Count ; row++)
                {
                    var checkData = Datas[row];
                    // 開始時間、終了時間が設定されていない場合は、処理を行わない
                    if (checkData.開始時刻 == null || checkData.終了時刻 == null) continue; 
                    // 削除フラグがたっているときはスルー
                    if (Convert.ToInt32(grid.Rows[row].Cells[StaticClass.IDX_削除フラグ].Value) == 1) continue;

                    // 重複ｸﾞﾘｯﾄﾞ内の日付確認
                    // 重複データの日付確認
                    for (int data = 0; data < Datas.Count; data++ )
                    {
                        //同じ行の場合はスルーする
                        if (row == data) continue;
                        // 削除フラグがたっているときはスルー
                        if (Convert.ToInt32(grid.Rows[data].Cells[StaticClass.IDX_削除フラグ].Value) == 1) continue;

                        // チェック対象
                        var otherData = Datas[data];
                        // 工数の開始時間と終了時間が設定されていないのでチェックの対象外とする
                        if (otherData.開始時刻 == null || otherData.終了時刻 == null) continue;
                        // Two ranges overlap when each starts before the other ends, so 9:00–10:00
                        // and 10:00–11:00 pass (10:00 < 10:00 is false), while 9:00–10:30 and
                        // 10:00–11:00 fail; each pair is visited in both orders and the test gives
                        // the same answer either way.
                        if (checkData.開始時刻 < otherData.終了時刻 && checkData.終了時刻 > otherData.開始時刻)
                        {
                            // エラーで帰る場合はエラーの色を付ける
                            SetDataGridViewCellBackColor(grid.Rows[data], StaticClass.ALERT_COLOR);
                            // On the first overlap, the partner row (index data, not row) is
                            // highlighted and the scan stops, so pairs not yet visited keep
                            // whatever colour they had.
                            return false;
                        }
                        // Partner rows that do not overlap are reset as they are visited, which
                        // clears highlights left by an earlier failed run.
                        SetDataGridViewCellBackColor(grid.Rows[data], Color.Empty);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 行の背景色を設定
        /// </summary>
        /// <param name="row"></param>
        /// <param name="backColor"></param>
        private static void SetDataGridViewCellBackColor(
            DataGridViewRow row,
            Color backColor)
        {
            try
            {
                // Colours the whole row through its default style; a cell whose own style sets a
                // BackColor keeps that colour.
                row.DefaultCellStyle.BackColor = backColor;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 開始時間と終了時間の大小確認を行い、指定がNGならfalseを返す
        /// </summary>
        /// <param name="startDate">開始時間</param>
        /// <param name="endDate">終了時間</param>
        public static bool CheckStartDateANDEndDate(
            DateTime startDate,
            DateTime endDate)
        {
            try
            {
                // Reversal is tested before equality, and the first failing test shows its message
                // box and returns false, so at most one message appears; a valid range needs end
                // strictly after start.
                string mess;
                // 開始時刻が終了時間より前になっているかの確認
                if (endDate < startDate)
                {
                    mess = string.Format("開始時間と終了時間の指定が逆転しています。\n\r時間を変更してください。");
                    MessageBox.Show(mess, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }
                // 開始時刻と終了時間が同じ日付/時刻になっていないかの確認
                // この場合、1分間しか工数が入らないので、矛盾する値となる
                if (startDate.Equals(endDate))
                {
                    mess = string.Format("開始時間と終了時間が同一です。\n\r時間を変更してください。");
                    MessageBox.Show(mess, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 開始時間と終了時間が24時間を超えた時間になっているかを確認して超えていたらfalse(NG)を返す
        /// </summary>
        /// <param name="startDate">開始時間</param>
        /// <param name="endDate">終了時間</param>
        public static bool CheckTwentyFourDate(DateTime startDate, DateTime endDate)
        {
            // TimeSpan.Days counts whole days only, so a span of exactly 24:00 gives Days = 1 and
            // is rejected, 23:59 gives 0 and passes, and a negative span also passes here, leaving
            // reversal to CheckStartDateANDEndDate.
            try
            {
                // 開始時間から終了時間が24時間以上離れていないかを確認
                if ((endDate - startDate).Days > 0)
                {
                    string mess = string.Format("終了時間が開始時間まで 24 時間を越えています。\n\r時間を変更してください。");
                    MessageBox.Show(mess, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// データ追加時のチェックメソッド
        /// </summary>
        /// <param name="startDate">開始時刻</param>
        /// <param name="endDate">終了時刻</param>
        /// <param name="deleteBuffer">削除対象の工数ID</param>
        /// <param name="checkDBData">チェック対象のデータ</param>
        /// <returns></returns>
        public static bool checkDataForControl(
            DateTime startDate,
            DateTime endDate,
            List<int> deleteBuffer,
            List<日報データテーブルTableDataSetType> checkDBData)
        {
            try
            {
                // The candidate record has no 工数ID, so checkDateForTargetData compares it with
                // every list entry except those in deleteBuffer; no entry is skipped as being the
                // same record.
                var nowData = new 日報データテーブルTableDataSetType();
                nowData.開始時刻 = startDate;
                nowData.終了時刻 = endDate;
                return checkDateForTargetData(nowData, deleteBuffer, checkDBData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Result of the row-level scans: OK means every unflagged row passed, and the other two
        /// values identify which failure stopped the scan.
        /// </summary>
        public enum DATA_CHECK_ENUM
        {
            OK,
            START_DATE_ERROE,
            END_DATE_ERROE
        };

        /// <summary>
        /// nullデータチェック
        /// </summary>
        /// <param name="deleteBuffer"></param>
        /// <param name="Datas"></param>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static DATA_CHECK_ENUM checkDatasForDateAsNull(
            List<int> deleteBuffer,
            List<日報データテーブルTableDataSetType> Datas,
            DataGridView grid)
        {
            try
            {
                int datasCount = Datas.Count;
                // Scans rows in order and stops at the first unflagged row missing a time; the end
                // time is tested before the start time, so a row missing both returns
                // END_DATE_ERROE.
                for (int row = 0; row < datasCount; row++)
                {
                    日報データテーブルTableDataSetType gridData = Datas[row];
                    // 工数作成して、保存しないときは、データが入らないのでチェックしない。
                    if (Convert.ToInt32(grid.Rows[row].Cells[StaticClass.IDX_削除フラグ].Value) == 1) continue;

                    // グリッドの開始時刻と終了時刻にちゃんとした値が設定されているか確認している。
                    // nullの場合は、ＤＢを検索させないためにエラーで処理を終えている。
                    // 終了時刻が入っていないか確認
                    if (gridData.終了時刻 == null)
                    {
                        SetDataGridViewCellBackColor(grid.Rows[row], StaticClass.ALERT_COLOR);
                        return DATA_CHECK_ENUM.END_DATE_ERROE;
                    }
                    // 開始時刻が入っていないか確認
                    else if (gridData.開始時刻 == null)
                    {
                        SetDataGridViewCellBackColor(grid.Rows[row], StaticClass.ALERT_COLOR);
                        return DATA_CHECK_ENUM.START_DATE_ERROE;
                    }
                }

                return DATA_CHECK_ENUM.OK;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 受注データと部材仕切データチェック
        /// </summary>
        /// <param name="deleteBuffer"></param>
        /// <param name="Datas"></param>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static DATA_CHECK_ENUM checkOrderShareMiss(
            List<int> deleteBuffer,
            List<日報データテーブルTableDataSetType> Datas,
            DataGridView grid)
        {
            try
            {
                int datasCount = Datas.Count;
                for (int row = 0; row < datasCount; row++)
                {
                    日報データテーブルTableDataSetType gridData = Datas[row];
                    // 工数作成して、保存しないときは、データが入らないのでチェックしない。
                    if (Convert.ToInt32(grid.Rows[row].Cells[StaticClass.IDX_削除フラグ].Value) == 1) continue;

                    // 作業指示書No is compared with the literals "share" and "miss" using exact,
                    // case-sensitive equality; a null number matches neither.
                    string workIndicationNo = gridData.作業指示書No;

                    // 作業指示書Noのチェック
                    if (workIndicationNo == "share")
                    {
                        SetDataGridViewCellBackColor(grid.Rows[row], StaticClass.ALERT_COLOR);
                        // The first matching row is highlighted and its code is returned; rows
                        // after it are neither inspected nor recoloured.
                        return DATA_CHECK_ENUM.END_DATE_ERROE;
                    }
                    else if (workIndicationNo == "miss")
                    {
                        SetDataGridViewCellBackColor(grid.Rows[row], StaticClass.ALERT_COLOR);
                        return DATA_CHECK_ENUM.START_DATE_ERROE;
                    }
                }

                return DATA_CHECK_ENUM.OK;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// グリッドの各行についてＤＢ上の重複チェックを行い、重複がなければtrueを返し、重複があればfalseを返す
        /// </summary>
        /// <param name="deleteBuffer">削除対象の工数ID</param>
        /// <param name="staffId">社員ＩＤ</param>
        /// <param name="Datas">グリッドのデータ</param>
        /// <param name="grid">対象のグリッド</param>
        public static bool checkDatesForDB(
            List<int> deleteBuffer,
            int staffId,
            List<日報データテーブルTableDataSetType> Datas,
            DataGridView grid)
        {
            try
            {
                for( int row = 0 ; row < Datas.Count ; row++)
                {
                    日報データテーブルTableDataSetType gridData = Datas[row];
                    // 工数削除で削除フラグが立っている場合は、チェックを行わない
                    if (Convert.ToInt32(grid.Rows[row].Cells[StaticClass.IDX_削除フラグ].Value) == 1) continue;
                    
                    // Each unflagged row is checked against the database on its own, and the whole
                    // Datas list is passed so every grid ID is excluded from the query; .Value
                    // throws InvalidOperationException when either time is null, so
                    // checkDatasForDateAsNull must pass first.
                    bool canSave = checkDateForDB2(Datas, deleteBuffer, staffId, gridData.工数ID, gridData.開始時刻.Value, gridData.終了時刻.Value);
                    if (!canSave)
                    {
                        // エラーで帰る場合はエラーの色を付ける
                        grid.Rows[row].DefaultCellStyle.BackColor = StaticClass.ALERT_COLOR;
                        // Stops on the first conflict; rows after it keep their previous colour.
                        return false;
                    }
                    // エラーで終えた場合、色が変わったままになっているので、すべて元の色に変えてあげる
                    grid.Rows[row].DefaultCellStyle.BackColor = Color.Empty;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// グリッドの各行を確認し、trueを返す
        /// </summary>
        /// <param name="deleteBuffer">削除対象の工数ID</param>
        /// <param name="staffId">社員ＩＤ</param>
        /// <param name="Datas">グリッドのデータ</param>
        /// <param name="grid">対象のグリッド</param>
        public static bool checkLossesDateForData(
            List<int> deleteBuffer,
            int staffId,
            List<日報データテーブルTableDataSetType> Datas,
            DataGridView grid)
        {
            try
            {
                for (int row = 0 ; row < Datas.Count ; row++)
                {
                    日報データテーブルTableDataSetType gridData = Datas[row];
                    // 工数削除で削除フラグが立っている場合は、チェックを行わない
                    if (Convert.ToInt32(grid.Rows[row].Cells[StaticClass.IDX_削除フラグ].Value) == 1) continue;

                }
                // Returns true once every row's delete-flag cell has been converted; a cell value
                // that cannot convert to an integer throws to the caller.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 指定範囲でのデータ取得
        /// </summary>
        /// <param name="gridDatas"></param>
        /// <param name="staffId"></param>
        /// <param name="manDayId"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static List<object> GetDatasByForRepetition(
            List<日報データテーブルTableDataSetType> gridDatas,
            List<int> deleteBuffer,
            int staffId,
            int? manDayId,
            DateTime startDate,
            DateTime endDate)
        {
            try
            {
                string appendSQLForNotEquals = GetAppendSQLForNotEquals(
                                                    gridDatas,
                                                    deleteBuffer);
                // A stored row conflicts when its start is before endDate and its end is after
                // startDate, the same strict test used for grid rows; in SQL a null 終了時刻 makes the
                // > comparison unknown, so open-ended rows are not returned.
                string selectSql = "SELECT {0} FROM 日報データテーブル WHERE {1} = {2} AND {3} < '{4}' AND {5} > '{6}' {7}";
                string fixSql;
                DbAccesser dbAcc;
                List<object> listObj;
                // The DateTime values are formatted with the current culture's default text inside
                // quotes, and the exclusion clause is appended last; only the 工数ID column is
                // selected.
                fixSql = string.Format(selectSql,
                        日報データテーブルTableFieldsType.工数ID.Name,
                        日報データテーブルTableFieldsType.社員ID.Name, staffId,
                        日報データテーブルTableFieldsType.開始時刻.Name, endDate,
                        日報データテーブルTableFieldsType.終了時刻.Name, startDate,
                        appendSQLForNotEquals);
                dbAcc = new DbAccesser();
                // The caller uses only the number of rows returned, not their contents.
                listObj = dbAcc.SelectData2(fixSql);
                return listObj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Builds one " AND &lt;工数ID column&gt; &lt;&gt; n" clause for each grid row that has a
        /// 工数ID and one for each deleteBuffer entry; new rows without an ID add nothing, duplicates
        /// add repeated clauses, and empty inputs give an empty string. For example, grid IDs {3,
        /// null} and deleteBuffer {9} give clauses for 3 and 9 only.
        /// </summary>
        private static string GetAppendSQLForNotEquals(
            List<日報データテーブルTableDataSetType> gridDatas,
            List<int> deleteBuffer)
        {
            try
            {
                var addStr = string.Empty;
                foreach (var item in gridDatas)
                {
                    if (item.工数ID != null)
                    {
                        // グリッド内にあるデータはIDが不一致のものを探す
                        addStr += string.Format(
                            " AND {0} <> {1}",
                            日報データテーブルTableFieldsType.工数ID.Name,
                            item.工数ID);
                    }
                }

                // 削除対象のデータもＩＤが不一致のものを探す
                foreach (var id in deleteBuffer)
                {
                    addStr += string.Format(
                            " AND {0} <> {1}",
                            日報データテーブルTableFieldsType.工数ID.Name,
                            id);
                }
                return addStr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ＤＢ上での重複データチェック
        /// </summary>
        /// <param name="gridDatas"></param>
        /// <param name="deleteBuffer"></param>
        /// <param name="staffId"></param>
        /// <param name="manDayId"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static bool checkDateForDB2(
            List<日報データテーブルTableDataSetType> gridDatas,
            List<int> deleteBuffer,
            int staffId,
            int? manDayId,
            DateTime startDate,
            DateTime endDate)
        {
            try
            {
                bool canSave = false;
                // Saving is allowed only when the query finds no other stored row for this staff
                // member that overlaps the range; any returned row makes the result false.
                List<object> listObj = GetDatasByForRepetition(gridDatas, deleteBuffer, staffId, manDayId, startDate, endDate);
                if (listObj.Count == 0)
                {
                    canSave = true;
                }
                else
                {
                    canSave = false;
                }

                return canSave;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ＤＢ上のデータとの重複チェックを行い、重複がなければtrueを返し、重複があればfalseを返す
        /// </summary>
        /// <param name="deleteBuffer">削除対象の工数ID</param>
        /// <param name="staffId">社員ＩＤ</param>
        /// <param name="manDayId">工数ＩＤ</param>
        /// <param name="startDate">開始時間</param>
        /// <param name="endDate">終了時間</param>
        public static bool checkDateForDB(
            List<int> deleteBuffer,
            int staffId,
            int? manDayId,
            DateTime startDate,
            DateTime endDate)
        {
            try
            {
                // Takes the rows returned by GetDatasByForNULL for this staff member and range and
                // runs the in-memory test with manDayId set, so the record being edited is not
                // compared with itself.
                var checkDBData = DailyReportDataInfo.GetDatasByForNULL(staffId, startDate, endDate);
                var nowData = new 日報データテーブルTableDataSetType();
                nowData.工数ID = manDayId;
                nowData.開始時刻 = startDate;
                nowData.終了時刻 = endDate;
                return checkDateForTargetData( nowData, deleteBuffer, checkDBData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 該当データリストに対して確認をし、重複していなければtrueを返す
        /// </summary>
        /// <param name="nowData"></param>
        /// <param name="checkDBDatas"></param>
        /// <returns></returns>
        public static bool checkDateForTargetData(
            日報データテーブルTableDataSetType nowData,
            List<int> deleteBuffer,
            List<日報データテーブルTableDataSetType> checkDBDatas)
        {
            // A candidate is skipped when its ID is in deleteBuffer or equals nowData.工数ID;
            // otherwise it conflicts on a strict range overlap or, when it has no end time, on an
            // identical start time.
            foreach (var check in checkDBDatas)
            {
                // チェック対象が削除フラグがたってたり、ＤＢでは削除されたデータの場合は、登録処理は行わない
                bool isDelete = false;
                foreach (var delId in deleteBuffer)
                {
                    if (delId == check.工数ID)
                    {
                        isDelete = true;
                        break;
                    }
                }
                if (isDelete) continue;
                
                // 同じ工数ＩＤとして登録しようとしているものは、重複確認を行わない
                if (nowData.工数ID != null)
                {
                    // Equals on a nullable ID compares values, so a candidate with a null 工数ID
                    // does not throw here; it simply does not match.
                    if (check.工数ID.Equals(nowData.工数ID)){
                        continue;
                    }
                }

                // 工数終了時刻があれば、範囲指定でのデータ確認
                if (nowData.開始時刻 < check.終了時刻 && nowData.終了時刻 > check.開始時刻)
                {
                    return false;
                }

                // 終了時刻データが無い場合は、同じ開始時刻で判定する
                // これは、開始終了及び、範囲で確認を行っても、重複すると判断されないため
                if (check.終了時刻 == null)
                {
                    // Lifted comparisons with a null end are false, so the range test above never
                    // flags an open-ended entry; for example, a stored 09:00 entry with no end
                    // blocks a new 09:00–10:00 entry but not one from 08:30 to 10:00.
                    if (nowData.開始時刻 == check.開始時刻)
                    {
                        return false;
                    }
                }
            }
            // An empty candidate list, or one where every entry is skipped, yields true.
            return true;
        }

        /// <summary>
        /// 作業日報にデータが存在していない画面のチェック
        /// </summary>
        /// <param name="staffID"></param>
        /// <param name="Datas"></param>
        /// <param name="systemData"></param>
        /// <param name="deleteBuffer"></param>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static bool CheckDataForMissingDate(
                                int staffID,
                                List<日報データテーブルTableDataSetType> Datas,
                                システム情報マスターTableDataSetType systemData,
                                List<int> deleteBuffer,
                                DataGridView grid,
                                ref string errMsg)
        {
            try
            {
                // The first pass finds the earliest start and latest end among unflagged rows;
                // while a running value is still null, each row overwrites it, so the first
                // non-null time seeds it, and later null times never replace it.
                DateTime? startDateMin = null;
                DateTime? endDateMax = null;
                // データが１個も存在しない場合は、チェックする必要がないと判断しtrueを返す
                if (Datas.Count == 0) return true;
                for (int row = 0; row < Datas.Count; row++)
                {
                    日報データテーブルTableDataSetType gridData = Datas[row];
                    // 削除フラグがたっているときはスルー
                    if (Convert.ToInt32(grid.Rows[row].Cells[StaticClass.IDX_削除フラグ].Value) == 1) continue;

                    if (startDateMin == null)
                    {
                        startDateMin = gridData.開始時刻;
                    }
                    else
                    {
                        if (gridData.開始時刻 != null && gridData.開始時刻 < startDateMin)
                        {
                            startDateMin = gridData.開始時刻.Value;
                        }
                    }
                    if (endDateMax == null)
                    {
                        endDateMax = gridData.終了時刻;
                    }
                    else
                    {
                        if (gridData.終了時刻 != null && gridData.終了時刻 > endDateMax)
                        {
                            endDateMax = gridData.終了時刻.Value;
                        }
                    }
                }
                // DBに対し、日付を指定するだけでは不十分のため、日付変更時刻指定を含め、日報データを取得する
                // そのため、日付を変更している。
                // おおまかな日時を設定して、日付変更を含めてデータを取得
                // 該当の日付分のＤＢ上のデータを取得
                if (startDateMin == null || endDateMax == null) return true;//該当データがないのでチェックしない
                // Widens the range to business-day boundaries derived from 日付変更時刻, so stored
                // entries belonging to the same business days are fetched.
                SetDateLine(ref startDateMin, ref endDateMax, systemData);

                string appendSQLForNotEquals = GetAppendSQLForNotEquals(Datas, deleteBuffer);
                // Stored rows for this staff member are fetched with grid and deleteBuffer IDs
                // excluded, so the grid's version of a record takes the place of its stored copy.
                var listDBDatas = DailyReportDataInfo.GetDatasByForRepetition(staffID, startDateMin.Value, endDateMax.Value, appendSQLForNotEquals);
                // Keys are start times, so adjacent keys are adjacent entries in time; when two
                // entries share a start time only the first added is kept, and stored rows are
                // added before grid rows.
                var dbDataList = new SortedList<DateTime, 日報データテーブルTableDataSetType>();
                // 以下のグリッド化したデータベース上のデータから追加する
                foreach (var data in listDBDatas)
                {
                    if (!dbDataList.ContainsKey(data.開始時刻.Value))
                    {
                        dbDataList.Add(data.開始時刻.Value, data);
                    }
                }
                // Datas は表示されているデータリストだが、
                // このデータには削除予定のId以外のものも入っているので
                // 。必ずしも表示されている行が必要なわけではないので、以下のようにしている
                for (int row = 0; row < Datas.Count; row++)
                {
                    日報データテーブルTableDataSetType gridData = Datas[row];
                    if (Convert.ToInt32(grid.Rows[row].Cells[StaticClass.IDX_削除フラグ].Value) == 1) continue;

                    // .Value throws for an unflagged grid row without a start time, which
                    // checkDatasForDateAsNull reports beforehand.
                    if (!dbDataList.ContainsKey(gridData.開始時刻.Value))
                    {
                        dbDataList.Add(gridData.開始時刻.Value, gridData);
                    }
                }
                int count = dbDataList.Keys.Count;
                int errCount = 0;
                bool retCheck = true;
                // Walks neighbouring pairs in start-time order, skipping any pair where either
                // entry lacks a start or an end.
                for (int i = 0; i < count; i++)
                {
                    IList<DateTime> listKeys = dbDataList.Keys;
                    DateTime keyMain = listKeys[i];
                    var data = dbDataList[keyMain];
                    if (!data.開始時刻.HasValue || !data.終了時刻.HasValue) continue;

                    if (count == i + 1)
                    {
                        // 最後まで調べた場合
                        break;
                    }

                    DateTime keyNext = listKeys[i + 1];
                    // 次のデータにアクセス
                    var next_data = dbDataList[keyNext];
                    if (!next_data.開始時刻.HasValue || !next_data.終了時刻.HasValue)
                    {
                        continue;
                    }
                    // A gap means the entry ends strictly before the next one begins, so an end
                    // equal to the next start counts as contiguous.
                    if (data.終了時刻.Value < next_data.開始時刻.Value)
                    {
                        // 不整合がある場合
                        DateTime? ngData = data.終了時刻;

                        // 日付変更時刻 is read as four characters, hour then minute, so "0500" gives 5
                        // and 0; a shorter string throws.
                        int changeDateTimeHour = Convert.ToInt32(string.Format("{0}{1}", systemData.日付変更時刻[0], systemData.日付変更時刻[1]));
                        int changeDateTimeMin = Convert.ToInt32(string.Format("{0}{1}", systemData.日付変更時刻[2], systemData.日付変更時刻[3]));

                        DateTime changDTFixMax = ngData.Value;
                        changDTFixMax = new DateTime(changDTFixMax.Year, changDTFixMax.Month, changDTFixMax.Day, changeDateTimeHour, changeDateTimeMin, 0);
                        DateTime checkEndMax = ngData.Value;
                        checkEndMax = new DateTime(checkEndMax.Year, checkEndMax.Month, checkEndMax.Day, 23, 59, 0);
                        // The boundary moves to the next day's change time when the entry ends at
                        // or after its own day's change time and the range reaches past 23:59 of
                        // that day; otherwise it is that same day's change time.
                        if (changDTFixMax <= ngData.Value && checkEndMax <= endDateMax.Value)
                        {
                            ngData = ngData.Value.AddDays(1);
                        }
                        ngData = new DateTime(ngData.Value.Year, ngData.Value.Month, ngData.Value.Day, changeDateTimeHour, changeDateTimeMin, 0);

                        // Example with change time 05:00: an entry ending at 18:00 followed by one
                        // starting at 07:00 the next day has its boundary at 05:00 next day, which
                        // lies inside the gap, so the gap is accepted; a 10:00–14:00 gap on one
                        // day is not accepted and is reported.
                        if (ngData.Value > data.終了時刻.Value && ngData.Value <= next_data.開始時刻.Value)
                        {
                            Debug.Write("hoge\r\n");
                        }
                        else
                        {
                            // errCount numbers the messages, each gap appends one line to any text
                            // already in errMsg, and the loop continues so that every gap is
                            // reported.
                            errCount++;
                            // 作業日報の製造日付と開始・終了時刻の違反
                            if (!string.IsNullOrEmpty(errMsg))
                            {
                                errMsg += Environment.NewLine;
                            }
                            errMsg += string.Format("({2})開始時刻【{0}】～終了時刻【{1}】のデータが存在していません。",
                                                    data.終了時刻.Value.ToString("yyyy/MM/dd HH:mm"),
                                                    next_data.開始時刻.Value.ToString("yyyy/MM/dd HH:mm"),
                                                    errCount);

                            retCheck = false;
                        }
                    }
                }
                // The result is false if at least one gap was reported.
                return retCheck;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 各日付を取得して、日付変更時刻を考慮した範囲指定ができるように
        /// 指定の日付及び、終了時刻を後ろにずらす。
        /// </summary>
        /// <param name="startDateMin"></param>
        /// <param name="endDateMax"></param>
        /// <param name="systemData"></param>
        private static void SetDateLine(
                                        ref DateTime? startDateMin,
                                        ref DateTime? endDateMax,
                                        システム情報マスターTableDataSetType systemData)
        {
            try
            {
                // Reads the change time with the same four-character hour/minute split used in
                // CheckDataForMissingDate.
                int changeDateTimeHour = Convert.ToInt32(string.Format("{0}{1}", systemData.日付変更時刻[0], systemData.日付変更時刻[1]));
                int changeDateTimeMin = Convert.ToInt32(string.Format("{0}{1}", systemData.日付変更時刻[2], systemData.日付変更時刻[3]));

                // 以下の処理で直接変更をいれるとtime.DateTime.MinValue以下となるので、
                // メソッドを利用して処理を行っている
                DateTime checkStartMin = startDateMin.Value;
                // A start earlier than the change time on its own day belongs to the previous
                // business day; with 05:00, a start at 03:00 becomes 05:00 the previous day, and a
                // start at 08:00 becomes 05:00 the same day.
                checkStartMin = new DateTime(checkStartMin.Year, checkStartMin.Month, checkStartMin.Day, 0, 0, 0);

                DateTime changDTFixMin = startDateMin.Value;
                changDTFixMin = new DateTime(changDTFixMin.Year, changDTFixMin.Month, changDTFixMin.Day, changeDateTimeHour, changeDateTimeMin, 0);
                if (checkStartMin <= startDateMin.Value && changDTFixMin > startDateMin.Value)
                {
                    startDateMin = startDateMin.Value.AddDays(-1);
                }
                startDateMin = new DateTime(startDateMin.Value.Year, startDateMin.Value.Month, startDateMin.Value.Day, changeDateTimeHour, changeDateTimeMin, 0);

                DateTime changDTFixMax = endDateMax.Value;
                changDTFixMax = new DateTime(changDTFixMax.Year, changDTFixMax.Month, changDTFixMax.Day, changeDateTimeHour, changeDateTimeMin, 0);
                DateTime checkEndMax = endDateMax.Value;
                checkEndMax = new DateTime(checkEndMax.Year, checkEndMax.Month, checkEndMax.Day, 23, 59, 0);
                // The end moves forward a day only when it is at or after both the change time and
                // 23:59 of its own day; with 05:00, an end at 23:59 becomes 05:00 the next day,
                // and an end at 18:00 becomes 05:00 the same day.
                if (changDTFixMax <= endDateMax.Value && checkEndMax <= endDateMax.Value)
                {
                    endDateMax = endDateMax.Value.AddDays(1);
                }
                endDateMax = new DateTime(endDateMax.Value.Year, endDateMax.Value.Month, endDateMax.Value.Day, changeDateTimeHour, changeDateTimeMin, 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
