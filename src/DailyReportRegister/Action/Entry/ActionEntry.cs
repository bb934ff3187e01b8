/*
 * Registers a batch of daily report rows as man-hour records inside one serializable PostgreSQL
 * transaction, and can also delete a man-hour header with all its rows. Entry walks the rows in
 * order. For each row it finds or creates a per-day header (工数マスター), then builds or refreshes its
 * detail records (工数詳細マスター). A row that ends before the configured date-change time is booked to
 * the previous day, and a row that crosses midnight is split into two detail records. New header
 * and detail IDs come from counters seeded with the current table maxima and raised per record.
 * Entry only fills in-memory lists; DeleteANDInsert then writes them in a fixed order, and Entry
 * commits only if every write succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonClassLib.Accessor.Db.Tables.PostgreSQL;
using DailyReportRegister.Check;
using CommonProcessLib.Process;

namespace DailyReportRegister.Action.Entry
{
    /// <summary>
    /// Static members only, with no shared state; each public method opens and closes the global
    /// PostgreSQL connection and its own transaction.
    /// </summary>
    public class ActionEntry
    {
        /// <summary>
        /// Registers every row of Datas and returns true, or rolls back and throws. IsNextDates is
        /// read at the same index as Datas, so it needs at least as many entries. deleteBuffer
        /// holds 工数詳細ID values, which equal the daily report 工数ID; records with those IDs are
        /// removed instead of stored. inputStaffID must parse as an integer whenever a header is
        /// created.
        /// </summary>
        public static bool Entry(List<日報データテーブルTableDataSetType> Datas, string inputStaffID, string selectStaffID, List<int> deleteBuffer, List<bool> IsNextDates, システム情報マスターTableDataSetType systemData)
        {
            // The connection opened here is closed in finally whatever the outcome.
            Globals.Accessor.Db.PostgreSQL.Connect();
            
            try
            {
                // Serializable isolation is used because the ID counters below are seeded from
                // MAX() reads and the matching inserts happen later in this same transaction.
                Globals.Accessor.Db.PostgreSQL.Transaction().Begin(IsolationLevel.Serializable);
                
                // Searched by date before any database lookup, so two rows on the same day share
                // one new header instead of creating two.
                List<工数マスターTableDataSetType> manDayDatas = new List<工数マスターTableDataSetType>();//本日、作成された工数マスタを保持しておく
                // Detail records queued for delete-then-insert by DeleteANDInsert; a split
                // midnight-crossing row adds two entries here.
                List<工数詳細マスターTableDataSetType> manDayDetailed = new List<工数詳細マスターTableDataSetType>();//本日、作成された工数詳細を保持しておく
                // Detail records queued for deletion only; DeleteANDInsert adds more from
                // deleteBuffer before deleting them all by 工数詳細ID.
                List<工数詳細マスターTableDataSetType> deletManDayDetailed = new List<工数詳細マスターTableDataSetType>();//日帰りをした人のデータを保持しておく

                // The date-change time is read as four characters HHMM: for "0500", characters 0
                // and 1 give hour 5 and characters 2 and 3 give minute 0. Convert.ToInt32 throws
                // on non-digits, which rolls the transaction back.
                int changeHour = Convert.ToInt32(string.Format("{0}{1}", systemData.日付変更時刻[0], systemData.日付変更時刻[1]));
                int changeMinute = Convert.ToInt32(string.Format("{0}{1}", systemData.日付変更時刻[2], systemData.日付変更時刻[3]));

                //工数マスタの工数ID 取得
                CommonProcessLib.DirectDbAccess.process.DbAccesser dbAccesser = new CommonProcessLib.DirectDbAccess.process.DbAccesser();
                int manDayManID = 0;
                // COALESCE makes an empty table yield 0, so the first new header gets ID 1; each
                // new header increments this counter before use.
                List<List<object>> result = dbAccesser.SelectDataForTransaction("SELECT COALESCE(MAX(工数id), 0) FROM 工数マスター");
                List<object> results = result[0];
                if (!int.TryParse(results[0].ToString(), out manDayManID))
                    throw new Exception("工程ID の取得に失敗しました");

                int manDayDetailedID = 0;
                result = dbAccesser.SelectDataForTransaction("SELECT COALESCE(MAX(工数詳細id), 0) FROM 工数詳細マスター");
                results = result[0];
                int maxManDayDetailedID = 0;
                if (!int.TryParse(results[0].ToString(), out maxManDayDetailedID))
                    throw new Exception("工数詳細マスターの工程詳細ID の取得に失敗しました");

                // Daily report rows reuse the detail ID as their 工数ID, so the detail counter must
                // be above both tables' maxima.
                result = dbAccesser.SelectDataForTransaction("SELECT COALESCE(MAX(工数id), 0) FROM 日報データテーブル");
                results = result[0];
                int maxDailyReportID = 0;
                if (!int.TryParse(results[0].ToString(), out maxDailyReportID))
                    throw new Exception("日報データテーブルの工程ID の取得に失敗しました");

                // Seeds the detail counter with the larger of the two maxima. Example: details max
                // 120 and daily reports max 118 gives 120, so the next new detail gets 121 and
                // collides with neither table.
                if (!(maxManDayDetailedID <= maxDailyReportID))
                {
                    manDayDetailedID = maxManDayDetailedID;
                }
                else
                {
                    manDayDetailedID = maxDailyReportID;
                }

                // Position in Datas, used to read the matching IsNextDates flag; it advances once
                // per row at the end of the loop.
                int i = 0;
               
                // Each row goes through two stages: choose the header for its business day, then
                // build or refresh its detail records into manDayDetailed or deletManDayDetailed.
                foreach (var Data in Datas)
                {

                    工数マスターTableDataSetType manDayData = null;//工数マスターのデータを保持する
                    工数詳細マスターTableDataSetType manDayDetailData = null;//工数詳細マスターのデータを保持する
                    // Calendar date of the start; it becomes the previous day below when the row
                    // belongs to the previous business day.
                    DateTime selectDate = Data.開始時刻.Value.Date;
                    bool isManDayDatasSelect = false;




                    //作成された工程内にデータがあるかをチェックする
                    foreach (var item in manDayDatas)
                    {
                        // Only headers created earlier in this call are checked here, by calendar
                        // start date. When one matches, the business-day adjustment below is
                        // skipped.
                        if (item.日付.Value == selectDate)
                        {
                            isManDayDatasSelect = true;
                            manDayData = item;
                            break;
                        }
                    }




                    //本日作成工程に存在しない場合
                    if (!isManDayDatasSelect)
                    {
                        // A row lying wholly before the date-change time on its start day belongs
                        // to the previous business day. With change time 05:00, a row from 02:00
                        // to 04:00 on the 10th is booked to the 9th, while one ending at 06:00
                        // stays on the 10th.
                        DateTime target = GetBusinessDate(Data.開始時刻.Value, changeHour, changeMinute);
                        if (Data.開始時刻.Value >= target.Date && Data.終了時刻.Value < target)
                        {
                            selectDate = Data.開始時刻.Value.AddDays(-1);
                            selectDate = selectDate.Date;
                        }
                        //工数マスターを取得する
                        manDayData = manDayDatas.Find(item => item.日付.Value == selectDate.Date) ?? manDayInfo.GetData2(Data.社員ID, selectDate.Date);



                        //工数マスターに存在しない場合
                        if (manDayData == null)
                        {
                            //存在しない場合は、工数マスターのインサートを行う
                            manDayManID++;

                            // The new header takes the next counter value and is inserted later by
                            // DeleteANDInsert, not here.
                            manDayData = new 工数マスターTableDataSetType();
                            manDayData.工数ID = manDayManID;
                            manDayData.社員ID = Data.社員ID;

                            manDayData.日付 = selectDate;
                            // Throws FormatException when inputStaffID is not an integer, which
                            // rolls back the whole registration.
                            manDayData.入力社員ID = Int32.Parse(inputStaffID);
                            manDayData.入力日 = DateTime.Now;

                            manDayDatas.Add(manDayData);
                        }
                    }


                    //工数ID がET_Copy_New_Comのものはnullなのでそのまま登録する
                    if (!Data.工数ID.HasValue)
                    {
                        // A row without 工数ID is new. It receives the next detail ID, and the same
                        // value is written back into the daily report row, so both records share
                        // the key that DeleteANDInsert and later edits look up.
                        manDayDetailedID++;
                        Data.工数ID = manDayDetailedID;

                        manDayDetailData = new 工数詳細マスターTableDataSetType();
                        manDayDetailData.工数ID = manDayData.工数ID;
                        manDayDetailData.工数詳細ID = Data.工数ID.Value;
                        // Fills 業務ID from the work order number or visit rank; see
                        // SetDataForWorkID.
                        SetDataForWorkID(Data, ref manDayDetailData);

                        manDayDetailData.業務詳細ID = 1;


                        // NO3 to NO5 hold the process, work and work detail IDs, and 区分３ to 区分５
                        // their looked-up names. 区分５ is left unset when the row has no work
                        // detail.
                        manDayDetailData.NO3 = Data.工程ID;
                        var resultNo3 = ProductionInfo.GetData2(Data.工程ID);
                        manDayDetailData.区分３ = resultNo3.工程名;
                        manDayDetailData.NO4 = Data.作業ID;
                        var resultNO4 = WorkInfo.GetData2(Data.工程ID, Data.作業ID);
                        manDayDetailData.区分４ = resultNO4.作業名;

                        manDayDetailData.NO5 = Data.作業詳細ID;
                        if (Data.作業詳細ID.HasValue)
                        {
                            var result5 = WorkDetailInfo.GetData2(Data.工程ID, Data.作業ID, Data.作業詳細ID.Value);
                            manDayDetailData.区分５ = result5.作業詳細名;
                        }

                        manDayDetailData.開始時間 = Data.開始時刻;
                        manDayDetailData.終了時間 = Data.終了時刻;

                        //日付切り替え時刻と日にちの比較
                        manDayDetailData = CheckDataForBusinessTime(manDayDetailData, Data, ref manDayDatas, ref manDayManID, inputStaffID, changeHour, changeMinute);

                        // The same before-change-time test decides whether the stored times move
                        // back one day to match that header.
                        DateTime businessDate = GetBusinessDate(Data.開始時刻.Value, changeHour, changeMinute);
                        //比較 終わり

                        if (Data.開始時刻.Value >= businessDate.Date && Data.終了時刻.Value < businessDate)
                        {
                            manDayDetailData.開始時間 = manDayDetailData.開始時間.Value.AddDays(-1);
                            manDayDetailData.終了時間 = manDayDetailData.終了時間.Value.AddDays(-1);
                        }

                        manDayDetailData.分類不可 = false;

                        manDayDetailData.チャージID = 1;//ITは全て１
                        //Minus調整時間とPlus調整時間もAccess ManKanriの新規登録に従って、登録しておく
                        TimeSpan diffDay;
                        if (manDayDetailData.開始時間 != null && manDayDetailData.終了時間 != null)
                        {
                            // diffDay counts calendar days between the end and start dates, so any
                            // row crossing midnight has Days of 1 or more whatever its length.
                            diffDay = Data.終了時刻.Value.Date - Data.開始時刻.Value.Date;
                            // 稼動_時 and 稼動_分 are the TimeSpan Hours and Minutes components of end
                            // minus start, so 02:30 to 05:10 gives 2 and 40. A span of a day or
                            // more keeps only the part past whole days.
                            var diff = Data.終了時刻.Value - Data.開始時刻.Value;
                            manDayDetailData.稼動_時 = diff.Hours;
                            manDayDetailData.稼動_分 = diff.Minutes;

                            // Both adjustment times start as midnight of the stored start day; the
                            // split below changes Plus調整時間.
                            manDayDetailData.Plus調整時間 = (new DateTime(manDayDetailData.開始時間.Value.Year, manDayDetailData.開始時間.Value.Month, manDayDetailData.開始時間.Value.Day, 0, 0, 0));
                            manDayDetailData.Minus調整時間 = (new DateTime(manDayDetailData.開始時間.Value.Year, manDayDetailData.開始時間.Value.Month, manDayDetailData.開始時間.Value.Day, 0, 0, 0));

                            Debug.Write("diffDay:{0}", diffDay.Days.ToString());
                            // A row crossing midnight is split into two detail records. Example,
                            // 22:00 on the 10th to 02:00 on the 11th: the first keeps its ID and
                            // runs 22:00 to 23:59:59 (1 h 59 min, Plus調整時間 00:01). The second
                            // takes a new ID and runs 00:00 to 02:00 on the first record's start
                            // date (2 h 0 min, Plus調整時間 00:00).
                            if (diffDay.Days > 0)
                            {
                                工数詳細マスターTableDataSetType subDayDetailData = null;
                                // Copies every field, so the second part keeps the same header,
                                // business and classification data; only the ID, times, work time
                                // and Plus調整時間 are changed afterwards.
                                subDayDetailData = new 工数詳細マスターTableDataSetType(
                                    manDayDetailData.工数詳細ID,//CopyNewだから、工数詳細id は変更する必要がある
                                    manDayDetailData.工数ID,
                                    manDayDetailData.業務ID,
                                    manDayDetailData.業務詳細ID,
                                    manDayDetailData.NO1,
                                    manDayDetailData.区分１,
                                    manDayDetailData.NO2,
                                    manDayDetailData.区分２,
                                    manDayDetailData.NO3,
                                    manDayDetailData.区分３,
                                    manDayDetailData.NO4,
                                    manDayDetailData.区分４,
                                    manDayDetailData.NO5,
                                    manDayDetailData.区分５,
                                    manDayDetailData.備考,
                                    manDayDetailData.稼動_時,
                                    manDayDetailData.稼動_分,
                                    manDayDetailData.開始時間,
                                    manDayDetailData.終了時間,
                                    manDayDetailData.Minus調整時間,
                                    manDayDetailData.Plus調整時間,
                                    manDayDetailData.分類不可,
                                    manDayDetailData.チャージID
                                    );



                                var sTime = manDayDetailData.開始時間.Value;
                                manDayDetailedID++;
                                subDayDetailData.工数詳細ID = manDayDetailedID;
                                subDayDetailData.開始時間 = new DateTime(sTime.Year, sTime.Month, sTime.Day, 0, 0, 0);
                                subDayDetailData.終了時間 = new DateTime(sTime.Year, sTime.Month, sTime.Day, Data.終了時刻.Value.Hour, Data.終了時刻.Value.Minute, Data.終了時刻.Value.Second);
                                TimeSpan diff2;
                                // The first part keeps its original start and ends at 23:59:59 of
                                // the start day, so its work time leaves out the final second.
                                manDayDetailData.終了時間 = new DateTime(sTime.Year, sTime.Month, sTime.Day, 23, 59, 59);

                                diff2 = subDayDetailData.終了時間.Value - subDayDetailData.開始時間.Value;
                                subDayDetailData.稼動_時 = diff2.Hours;
                                subDayDetailData.稼動_分 = diff2.Minutes;
                                subDayDetailData.Plus調整時間 = new DateTime(sTime.Year, sTime.Month, sTime.Day, 0, 0, 0);

                                diff2 = manDayDetailData.終了時間.Value - manDayDetailData.開始時間.Value;
                                manDayDetailData.稼動_時 = diff2.Hours;
                                manDayDetailData.稼動_分 = diff2.Minutes;
                                manDayDetailData.Plus調整時間 = new DateTime(sTime.Year, sTime.Month, sTime.Day, 0, 1, 0);

                                diff2 = subDayDetailData.終了時間.Value - subDayDetailData.開始時間.Value;
                                subDayDetailData.稼動_時 = diff2.Hours;
                                subDayDetailData.稼動_分 = diff2.Minutes;

                                // The first part is queued before the second, and DeleteANDInsert
                                // inserts them in this order.
                                manDayDetailed.Add(manDayDetailData);
                                manDayDetailed.Add(subDayDetailData);
                            }
                            else
                            {
                                manDayDetailed.Add(manDayDetailData);
                            }
                        }
                    }else{
                        //ここで作成中のデータと登録されているデータの工程、作業、作業詳細が同じであれば、統合する
                        //前提 ET_Copy_New_Com 社員、作業日付、工程、作業、作業詳細が同一の場合
                        //同一の工程、作業、作業詳細のものの日跨ぎの取得
                        var manDayDetailData2 = CommonProcessLib.Process.manDayDetailed.GetDatasByWorkDetailID2(Data.工数ID.Value);
                        if (manDayDetailData2 == null)
                        {
                            // With no stored detail, a fresh record is built with the same lookups
                            // used for a new row.
                            manDayDetailData2 = new 工数詳細マスターTableDataSetType();
                            // Raises the counter to at least this ID, so IDs handed out later in
                            // the loop cannot reuse it.
                            if (Data.工数ID.Value >= manDayDetailedID)
                                manDayDetailedID = Data.工数ID.Value;


                            manDayDetailData2.分類不可 = false;

                            manDayDetailData2.NO3 = Data.工程ID;
                            var resultNo3 = ProductionInfo.GetData2(Data.工程ID);
                            manDayDetailData2.区分３ = resultNo3.工程名;

                            manDayDetailData2.NO4 = Data.作業ID;
                            var resultNO4 = WorkInfo.GetData2(Data.工程ID, Data.作業ID);
                            manDayDetailData2.区分４ = resultNO4.作業名;

                            manDayDetailData2.NO5 = Data.作業詳細ID;
                            if (Data.作業詳細ID.HasValue)
                            {
                                var result5 = WorkDetailInfo.GetData2(Data.工程ID, Data.作業ID, Data.作業詳細ID.Value);
                                manDayDetailData2.区分５ = result5.作業詳細名;
                            }

                            manDayDetailData2.業務詳細ID = 1;
                            manDayDetailData2.チャージID = 1;//ITは全て１
                            SetDataForWorkID(Data, ref manDayDetailData2);
                        }

                        工数詳細マスターTableDataSetType subManDayDetailData = null;

                        // Calendar-day difference of the row, used by both paths below to decide
                        // whether to split.
                        var dataEndTime = Data.終了時刻.Value.Date;
                        var dataStartTime = Data.開始時刻.Value.Date;

                        var diffDay = dataEndTime - dataStartTime;
                        // The detail is attached to the header chosen above and keeps the row's
                        // existing 工数ID as its detail ID.
                        manDayDetailData2.工数ID = manDayData.工数ID;
                        manDayDetailData2.工数詳細ID = Data.工数ID.Value;


                        manDayDetailData2.開始時間 = Data.開始時刻;
                        manDayDetailData2.終了時間 = Data.終了時刻;


                        // Same before-change-time shift as for new rows, applied before the
                        // business-time check here.
                        DateTime businessDate = GetBusinessDate(Data.開始時刻.Value, changeHour, changeMinute);
                        if (Data.開始時刻.Value >= businessDate.Date && Data.終了時刻.Value < businessDate)
                        {
                            manDayDetailData2.開始時間 = manDayDetailData2.開始時間.Value.AddDays(-1);
                            manDayDetailData2.終了時間 = manDayDetailData2.終了時間.Value.AddDays(-1);
                        }

                            var tmpTime = manDayDetailData2.終了時間.Value - manDayDetailData2.開始時間.Value;
                            manDayDetailData2.稼動_時 = tmpTime.Hours;
                            manDayDetailData2.稼動_分 = tmpTime.Minutes;

                            // An existing Minus調整時間 is kept. Plus調整時間 is always reset to midnight
                            // of the start day and may become 00:01 in a split below.
                            if (manDayDetailData2.Minus調整時間 == null)
                                manDayDetailData2.Minus調整時間 = (new DateTime(manDayDetailData2.開始時間.Value.Year, manDayDetailData2.開始時間.Value.Month, manDayDetailData2.開始時間.Value.Day, 0, 0, 0));
                            //Minus調整時間とPlus調整時間もAccess ManKanriの新規登録に従って、登録しておく
                            manDayDetailData2.Plus調整時間 = (new DateTime(manDayDetailData2.開始時間.Value.Year, manDayDetailData2.開始時間.Value.Month, manDayDetailData2.開始時間.Value.Day, 0, 0, 0));

                        //日付切り替え時刻と日にちの比較
                        manDayDetailData2 = CheckDataForBusinessTime(manDayDetailData2, Data, ref manDayDatas, ref manDayManID, inputStaffID, changeHour, changeMinute);
                        //比較 終わり


                        //ここは今まで入力した日報のものですよってやる必要はない
                        if (IsNextDates[i])
                        {
                            //次の日にまたがっている場合


                            //この段階で次の日のアドレスを取得しておく
                            var manhourStartTime = Data.開始時刻.Value;
                            // For rows flagged in IsNextDates, the second-day part is looked up by
                            // header, NO3, NO4 and midnight of the start date, the same key
                            // DeleteANDInsert uses to find it.
                            manhourStartTime = new DateTime(manhourStartTime.Year, manhourStartTime.Month, manhourStartTime.Day, 0, 0, 0);
                            subManDayDetailData = CommonProcessLib.Process.manDayDetailed.GetDatasBy2(manDayData.工数ID, manDayDetailData2.NO3.Value, manDayDetailData2.NO4.Value, manhourStartTime);

                            if (subManDayDetailData == null)
                            {
                                // With no stored second part, the main record is copied and given
                                // a new detail ID starting at midnight.
                                subManDayDetailData = new 工数詳細マスターTableDataSetType(
                                    manDayDetailData2.工数詳細ID,//工数INと前提条件に出揃った工数詳細IDと一致するので変更必要があるか
                                    manDayDetailData2.工数ID,
                                    manDayDetailData2.業務ID,
                                    manDayDetailData2.業務詳細ID,
                                    manDayDetailData2.NO1,
                                    manDayDetailData2.区分１,
                                    manDayDetailData2.NO2,
                                    manDayDetailData2.区分２,
                                    manDayDetailData2.NO3,
                                    manDayDetailData2.区分３,
                                    manDayDetailData2.NO4,
                                    manDayDetailData2.区分４,
                                    manDayDetailData2.NO5,
                                    manDayDetailData2.区分５,
                                    manDayDetailData2.備考,
                                    manDayDetailData2.稼動_時,
                                    manDayDetailData2.稼動_分,
                                    manDayDetailData2.開始時間,
                                    manDayDetailData2.終了時間,
                                    manDayDetailData2.Minus調整時間,
                                    manDayDetailData2.Plus調整時間,
                                    manDayDetailData2.分類不可,
                                    manDayDetailData2.チャージID
                                );
                                manDayDetailedID++;
                                subManDayDetailData.工数詳細ID = manDayDetailedID;
                                subManDayDetailData.開始時間 = manhourStartTime;
                            }



                            // Found or new, the second part is rebuilt to match the current row:
                            // same header, an end at the row's end clock time on the start date,
                            // and fresh names and business ID.
                            subManDayDetailData.工数ID = manDayData.工数ID;
                            subManDayDetailData.終了時間 = new DateTime(manhourStartTime.Year, manhourStartTime.Month, manhourStartTime.Day,
                            Data.終了時刻.Value.Hour, Data.終了時刻.Value.Minute, Data.終了時刻.Value.Second);

                            subManDayDetailData.NO3 = Data.工程ID;
                            var resultNo3 = ProductionInfo.GetData2(Data.工程ID);
                            subManDayDetailData.区分３ = resultNo3.工程名;

                            subManDayDetailData.NO4 = Data.作業ID;
                            var resultNO4 = WorkInfo.GetData2(Data.工程ID, Data.作業ID);
                            subManDayDetailData.区分４ = resultNO4.作業名;

                            subManDayDetailData.NO5 = Data.作業詳細ID;
                            if (Data.作業詳細ID.HasValue)
                            {
                                var result5 = WorkDetailInfo.GetData2(Data.工程ID, Data.作業ID, Data.作業詳細ID.Value);
                                subManDayDetailData.区分５ = result5.作業詳細名;
                            }

                            subManDayDetailData.業務詳細ID = 1;
                            subManDayDetailData.チャージID = 1;//ITは全て１

                            SetDataForWorkID(Data, ref subManDayDetailData);

                            // When the main record is marked for deletion, its second part is
                            // removed too.
                            if (deleteBuffer.Contains(manDayDetailData2.工数詳細ID))
                            {
                                deletManDayDetailed.Add(subManDayDetailData);
                            }
                            else
                            {
                                // If the row still crosses midnight, the second part is kept and
                                // the main record is cut at 23:59:59, as in the new-row split. If
                                // it no longer crosses midnight, the stored second part is queued
                                // for deletion so only the main record remains.
                                if (diffDay.Days > 0)
                                {

                                    var diff2 = subManDayDetailData.終了時間.Value - subManDayDetailData.開始時間.Value;
                                    subManDayDetailData.稼動_時 = diff2.Hours;
                                    subManDayDetailData.稼動_分 = diff2.Minutes;


                                    manDayDetailData2.終了時間 = new DateTime(manDayDetailData2.開始時間.Value.Year, manDayDetailData2.開始時間.Value.Month, manDayDetailData2.開始時間.Value.Day,
                                    23, 59, 59);
                                    var diff3 = manDayDetailData2.終了時間.Value - manDayDetailData2.開始時間.Value;
                                    manDayDetailData2.稼動_時 = diff3.Hours;
                                    manDayDetailData2.稼動_分 = diff3.Minutes;
                                    manDayDetailData2.Plus調整時間 = new DateTime(manDayDetailData2.開始時間.Value.Year, manDayDetailData2.開始時間.Value.Month, manDayDetailData2.開始時間.Value.Day,
                                    0, 1, 0);


                                    // 業務ID does not depend on the times, so this gives the same
                                    // value as the earlier call.
                                    SetDataForWorkID(Data, ref subManDayDetailData);


                                    manDayDetailed.Add(subManDayDetailData);
                                }
                                else
                                {
                                    deletManDayDetailed.Add(subManDayDetailData);
                                }
                            }

                            // The main record is deleted or stored independently of what happened
                            // to its second part.
                            if (deleteBuffer.Contains(manDayDetailData2.工数詳細ID))
                            {
                                deletManDayDetailed.Add(manDayDetailData2);
                            }
                            else
                            {
                                manDayDetailed.Add(manDayDetailData2);
                            }
                        }
                        else
                        {

                            // Not flagged but now crossing midnight: split into the main record
                            // and a new second part, exactly as for a new row.
                            if (diffDay.Days > 0)
                            {

                                var dtEndTime = Data.終了時刻.Value.Date;
                                var dtStartTime = Data.開始時刻.Value.Date;

                                diffDay = dtEndTime - dtStartTime;
                                var manhour = Data.終了時刻.Value - Data.開始時刻.Value;
                                manDayDetailData2.稼動_時 = manhour.Hours;
                                manDayDetailData2.稼動_分 = manhour.Minutes;
                                subManDayDetailData = new 工数詳細マスターTableDataSetType(
                                    manDayDetailData2.工数詳細ID,//工数INと前提条件に出揃った工数詳細IDと一致するので変更必要があるか
                                    manDayDetailData2.工数ID,
                                    manDayDetailData2.業務ID,
                                    manDayDetailData2.業務詳細ID,
                                    manDayDetailData2.NO1,
                                    manDayDetailData2.区分１,
                                    manDayDetailData2.NO2,
                                    manDayDetailData2.区分２,
                                    manDayDetailData2.NO3,
                                    manDayDetailData2.区分３,
                                    manDayDetailData2.NO4,
                                    manDayDetailData2.区分４,
                                    manDayDetailData2.NO5,
                                    manDayDetailData2.区分５,
                                    manDayDetailData2.備考,
                                    manDayDetailData2.稼動_時,
                                    manDayDetailData2.稼動_分,
                                    manDayDetailData2.開始時間,
                                    manDayDetailData2.終了時間,
                                    manDayDetailData2.Minus調整時間,
                                    manDayDetailData2.Plus調整時間,
                                    manDayDetailData2.分類不可,
                                    manDayDetailData2.チャージID
                                );


                                var manStart = manDayDetailData2.開始時間.Value;
                                manDayDetailedID++;
                                subManDayDetailData.工数詳細ID = manDayDetailedID;
                                subManDayDetailData.開始時間 = new DateTime(manStart.Year, manStart.Month, manStart.Day, 0, 0, 0);
                                subManDayDetailData.終了時間 = new DateTime(manStart.Year, manStart.Month, manStart.Day, Data.終了時刻.Value.Hour, Data.終了時刻.Value.Minute, Data.終了時刻.Value.Second);
                                TimeSpan diff2;

                                manDayDetailData2.終了時間 = new DateTime(manStart.Year, manStart.Month, manStart.Day, 23, 59, 59);
                                diff2 = subManDayDetailData.終了時間.Value - subManDayDetailData.開始時間.Value;
                                manDayDetailData2.稼動_時 = diff2.Hours;
                                manDayDetailData2.稼動_分 = diff2.Minutes;

                                subManDayDetailData.Plus調整時間 = new DateTime(manStart.Year, manStart.Month, manStart.Day, 0, 0, 0);
                                //終了時間
                                diff2 = manDayDetailData2.終了時間.Value - manDayDetailData2.開始時間.Value;
                                manDayDetailData2.稼動_時 = diff2.Hours;
                                manDayDetailData2.稼動_分 = diff2.Minutes;



                                manDayDetailData2.Plus調整時間 = new DateTime(manStart.Year, manStart.Month, manStart.Day, 0, 1, 0);

                                diff2 = subManDayDetailData.終了時間.Value - subManDayDetailData.開始時間.Value;
                                subManDayDetailData.稼動_時 = diff2.Hours;
                                subManDayDetailData.稼動_分 = diff2.Minutes;

                                // When the main record is marked for deletion, only it is queued
                                // and the new second part is not queued at all.
                                if (deleteBuffer.Contains(manDayDetailData2.工数詳細ID))
                                {
                                    deletManDayDetailed.Add(manDayDetailData2);
                                }
                                else
                                {
                                    SetDataForWorkID(Data, ref manDayDetailData2);
                                    SetDataForWorkID(Data, ref subManDayDetailData);

                                    //既存プログラムでの処理と同じ
                                    manDayDetailed.Add(manDayDetailData2);
                                    manDayDetailed.Add(subManDayDetailData);
                                }
                            }
                            else
                            {
                                // Single-day row: refresh the header and names, then delete or
                                // store it.
                                manDayDetailData2.工数ID = manDayData.工数ID;

                                manDayDetailData2.NO3 = Data.工程ID;
                                var resultNo3 = ProductionInfo.GetData2(Data.工程ID);
                                manDayDetailData2.区分３ = resultNo3.工程名;

                                manDayDetailData2.NO4 = Data.作業ID;
                                var resultNO4 = WorkInfo.GetData2(Data.工程ID, Data.作業ID);
                                manDayDetailData2.区分４ = resultNO4.作業名;

                                manDayDetailData2.NO5 = Data.作業詳細ID;
                                if (Data.作業詳細ID.HasValue)
                                {

                                    var result5 = WorkDetailInfo.GetData2(Data.工程ID, Data.作業ID, Data.作業詳細ID.Value);

                                    manDayDetailData2.区分５ = result5.作業詳細名;
                                }
                                if (deleteBuffer.Contains(manDayDetailData2.工数詳細ID))
                                {
                                    deletManDayDetailed.Add(manDayDetailData2);
                                }
                                else
                                {
                                    SetDataForWorkID(Data, ref manDayDetailData2);
                                    manDayDetailed.Add(manDayDetailData2);
                                }
                            }
                        }
                        // The lists hold references, so these updates also reach the record
                        // already queued in either list before DeleteANDInsert writes it.
                        manDayDetailData2.NO3 = Data.工程ID;
                        var processResult = ProductionInfo.GetData2(Data.工程ID);
                        manDayDetailData2.区分３ = processResult.工程名;

                        manDayDetailData2.NO4 = Data.作業ID;
                        var workResult = WorkInfo.GetData2(Data.工程ID, Data.作業ID);
                        manDayDetailData2.区分４ = workResult.作業名;

                        manDayDetailData2.NO5 = Data.作業詳細ID;
                        if (Data.作業詳細ID.HasValue)
                        {
                            var result5 = WorkDetailInfo.GetData2(Data.工程ID, Data.作業ID, Data.作業詳細ID.Value);
                            manDayDetailData2.区分５ = result5.作業詳細名;
                        }
                        SetDataForWorkID(Data, ref manDayDetailData2);
                    }
                    i++;
                }
                bool flg = false;

                // All collected changes are written here; flg is true whenever no exception is
                // thrown.
                flg = DeleteANDInsert(Datas, manDayDatas, manDayDetailed, deletManDayDetailed, deleteBuffer);

                // Commit happens only after every write succeeded. Any exception above reaches the
                // catch and undoes all of it, headers included.
                Globals.Accessor.Db.PostgreSQL.Transaction().Commit();

                return flg;
            }
            catch (Exception ex)
            {
                Globals.Accessor.Db.PostgreSQL.Transaction().Rollback();
                // Rethrown after rollback so the caller sees the original error message.
                throw ex;
            }
            finally
            {
                // Runs after commit or rollback, on success and failure alike.
                Globals.Accessor.Db.PostgreSQL.Disconnect();
            }
        }

        /// <summary>
        /// Removes a header and everything under it in one transaction: daily report rows and
        /// detail records by header ID, and the header by key. The returned counts are not
        /// inspected, so only an exception from an accessor aborts the delete.
        /// </summary>
        public static void DeleteData(int manDayID)
        {
            Globals.Accessor.Db.PostgreSQL.Connect();

            try
            {
                Globals.Accessor.Db.PostgreSQL.Transaction().Begin();

                //日報から削除
                日報データテーブルTableAccessor nipouAccesser = new 日報データテーブルTableAccessor(Globals.Accessor.Db.PostgreSQL);
                var result = nipouAccesser.DeleteByManHour(manDayID);

                //工数マスターから削除
                工数マスターTableAccessor manDayAccesser = new 工数マスターTableAccessor(Globals.Accessor.Db.PostgreSQL);
                result = manDayAccesser.DeleteByKey(manDayID);

                //工数詳細マスターから削除
                工数詳細マスターTableAccessor manDayDetailAccesser = new 工数詳細マスターTableAccessor(Globals.Accessor.Db.PostgreSQL);
                result = manDayDetailAccesser.DeleteByManHour(manDayID);

                Globals.Accessor.Db.PostgreSQL.Transaction().Commit();

            }
            catch (Exception e)
            {
                // Any failure undoes all three deletes.
                Globals.Accessor.Db.PostgreSQL.Transaction().Rollback();
                throw e;
            }
            finally { Globals.Accessor.Db.PostgreSQL.Disconnect(); }
        }


        /// <summary>
        /// Returns the target's date with the date-change hour and minute and zero seconds.
        /// Example: target 02:30 on the 10th with 5 and 0 gives 05:00 on the 10th. An hour above 23
        /// or a minute above 59 makes the DateTime constructor throw ArgumentOutOfRangeException.
        /// </summary>
        private static DateTime GetBusinessDate(DateTime target, int Hour, int Minute)
        {
            try
            {
                DateTime date = target;
                date = new DateTime(date.Year, date.Month, date.Day, Hour, Minute, 0);
                return date;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
      

        /// <summary>
        /// When target's stored times lie wholly before the change time on their start day,
        /// reassigns target.工数ID to the previous day's header. Otherwise target is returned
        /// unchanged. The header is found in manDayDatas, then in the database, or else created
        /// with the next manDayID and appended. manDayID is ref, so the caller's counter advances.
        /// target is changed in place and also returned.
        /// </summary>
        private static 工数詳細マスターTableDataSetType CheckDataForBusinessTime(工数詳細マスターTableDataSetType target, 日報データテーブルTableDataSetType Data, ref List<工数マスターTableDataSetType> manDayDatas, ref int manDayID, string inputStaffID, int Hour, int Minute)
        {
            try
            {
                DateTime businessDate = GetBusinessDate(target.開始時間.Value, Hour, Minute);
                DateTime date;
                工数マスターTableDataSetType data;

                if (target.開始時間.Value >= businessDate.Date && target.終了時間.Value < businessDate)
                {
                    date = target.開始時間.Value.AddDays(-1);
                    data = null;
                    // Same lookup order as in Entry: this call's new headers first, then the
                    // stored header for the employee and date.
                    data = manDayDatas.Find(item => item.日付.Value == date.Date) ?? CommonProcessLib.Process.manDayInfo.GetData2(Data.社員ID, date.Date);


                    if (data == null)
                    {
                        // Shares the counter with Entry through ref, so IDs stay unique across
                        // both places where headers are created.
                        manDayID++;

                        data = new 工数マスターTableDataSetType();
                        data.工数ID = manDayID;
                        data.社員ID = Data.社員ID;

                        data.日付 = date.Date;
                        data.入力社員ID = Int32.Parse(inputStaffID);
                        data.入力日 = DateTime.Now;

                        manDayDatas.Add(data);
                    }
                    // Only the header link changes; the times are left to the caller.
                    target.工数ID = data.工数ID;
                }
                return target;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets 業務ID first from the row's work order number, then from its visit rank, whose name
        /// is looked up as a business entry. When both are present the visit rank result wins; when
        /// neither is, 業務ID is left as it was.
        /// </summary>
        private static void SetDataForWorkID(日報データテーブルTableDataSetType dailyReportData, ref 工数詳細マスターTableDataSetType manDayDetailedData)
        {
            try
            {
                if (!string.IsNullOrEmpty(dailyReportData.作業指示書No))
                {
                    var results = BusinessDataInfo.GetData2(dailyReportData.作業指示書No);
                    manDayDetailedData.業務ID = results.業務ID;
                }
                if (!string.IsNullOrEmpty(dailyReportData.訪問ランクID))
                {

                    var results = VisitRankInfo.GetData2(dailyReportData.訪問ランクID);
                    var resultPart = BusinessDataInfo.GetData2(results.訪問ランク名);
                    manDayDetailedData.業務ID = resultPart.業務ID;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Applies the queued changes in this order: delete rows named in deleteBuffer and gather
        /// their detail records, delete all queued detail records, replace daily report rows,
        /// insert new headers, then replace detail records. Returns true or throws; Entry's
        /// transaction covers every step.
        /// </summary>
        private static bool DeleteANDInsert(List<日報データテーブルTableDataSetType> Datas,
            List<工数マスターTableDataSetType> manDayDatas,
            List<工数詳細マスターTableDataSetType> manDayDetailed,
            List<工数詳細マスターTableDataSetType> deletManDayDetailed,
            List<int> deleteBuffer)
        {
            try
            {
               
                //過去に登録したデータ削除
                foreach (var item in deleteBuffer)
                {
                    
                    // deleteBuffer IDs are daily report 工数ID values, which equal the detail
                    // 工数詳細ID, so the same ID is used on both tables.
                    日報データテーブルTableAccessor nipouAccesser = new 日報データテーブルTableAccessor(Globals.Accessor.Db.PostgreSQL);
                    //日報データ削除 この日付に該当する日報データを削除する

                    bool result = nipouAccesser.SelectByKey(item);

                    // A failed select aborts the whole registration, while an ID with no stored
                    // row is skipped.
                    if (!result)
                        throw new Exception("日報データの取得に失敗しました");

                    if (nipouAccesser.getData().Count == 0)
                        continue;

                    // The row is read before its delete so its start and end can decide whether a
                    // next-day detail exists.
                    日報データテーブルTableDataSetType nipoutTable = nipouAccesser.getData(0);

                    int deleteResult = nipouAccesser.DeleteByKey(item);

                    工数詳細マスターTableAccessor manHourAccesser = new 工数詳細マスターTableAccessor(Globals.Accessor.Db.PostgreSQL);
                    // The detail record with the same ID as the deleted daily report row is queued
                    // for deletion.
                    if (manHourAccesser.SelectByKey(item))
                    //工数詳細マスターに存在するかチェック
                    {
                        if (manHourAccesser.getData().Count != 0)
                        {
                            工数詳細マスターTableDataSetType manHourTable = manHourAccesser.getData(0);
                            deletManDayDetailed.Add(manHourTable);

                            // A stored row crossing midnight has a second detail record. It is
                            // found by header, NO3, NO4 and midnight of the first detail's start
                            // date, the same key Entry uses when creating it.
                            var dDay = nipoutTable.終了時刻.Value.Date - nipoutTable.開始時刻.Value.Date;
                            if (dDay.Days > 0)
                            {
                                //工数詳細に次の日のデータも取得する
                                var manhourStartTime = manHourTable.開始時間.Value;
                                manhourStartTime = new DateTime(manhourStartTime.Year, manhourStartTime.Month, manhourStartTime.Day, 0, 0, 0);


                                if (manHourAccesser.SelectByKey2(manHourTable.工数ID.Value,
                                                                 manHourTable.NO3.Value,
                                                                 manHourTable.NO4.Value,
                                                                 manhourStartTime) && manHourAccesser.getData().Count != 0)
                                {
                                    工数詳細マスターTableDataSetType manHourDetailedTable = manHourAccesser.getData(0);

                                    deletManDayDetailed.Add(manHourDetailedTable);
                                }
                            }
                        }
                    }
                }


                foreach (var item in deletManDayDetailed)
                {
                    工数詳細マスターTableAccessor manDayDetailedAccesser = new 工数詳細マスターTableAccessor(Globals.Accessor.Db.PostgreSQL);
                    //工数詳細マスターから削除
                    var result = manDayDetailedAccesser.DeleteByKey(item.工数詳細ID);

                    // Only a count above 1 is treated as a failed delete.
                    if (result > 1)
                    {
                        string massage = string.Format("工数詳細マスターから削除対象のデータ削除に失敗しました。{0}もう一度、登録ボタンを押してください",
                            Environment.NewLine);

                        throw new Exception(massage);
                    }
                }

                //登録作業を始める前に削除を行う。


                foreach (var item in Datas)
                {
                    // Rows being deleted are not re-inserted. 工数ID always has a value here because
                    // Entry assigned one to every new row.
                    if (deleteBuffer.Contains(item.工数ID.Value))
                        continue;

                    //作成した日付の期間が作成済みデータと重複しないかチェック
                    var result = CommonProcessLib.Process.DailyReportDataInfo.GetDataForNoConnect(item.社員ID, item.開始時刻.Value, item.終了時刻.Value);
                    var flag = DailyReportRegister.Check.Check.checkDateForTargetData(item, deleteBuffer, result);

                    // Overlap with already stored work time for the employee aborts the whole
                    // registration, with a message asking the user to correct the times.
                    if (!flag)
                    {
                        string massage = string.Format("既に登録されている作業時間が含まれています。{0}作業時間を修正してください", "\r\n");
                        throw new Exception(massage);
                    }
                    日報データテーブルTableAccessor nipouAccesser = new 日報データテーブルTableAccessor(Globals.Accessor.Db.PostgreSQL);

                    // Delete then insert stores the row whether or not it existed, so an edited
                    // row replaces its previous version; only -1 is treated as a failed delete.
                    var deleteRecodeCount = nipouAccesser.DeleteByKey(item.工数ID.Value);

                    if (deleteRecodeCount == -1)
                    {
                        string massage = string.Format("{0}から工数ID[{1}]の日報情報削除に失敗しました。{2}もう一度、登録ボタンを押してください", "日報データテーブル", item.工数ID.Value
                            , Environment.NewLine);

                        throw new Exception(massage);
                    }

                    var insertRedcodCount = nipouAccesser.Insert(item);

                    // Exactly one inserted row is required; any other count aborts.
                    if (insertRedcodCount != 1)
                    {
                        string massage = string.Format("{0}から工数ID[{1}]の日報情報登録に失敗しました。{2}もう一度、登録ボタンを押してください", "日報データテーブル", item.工数ID.Value,
                            Environment.NewLine);

                        throw new Exception(massage);
                    }
                }

                // Only headers created in this call are inserted; existing headers are not updated
                // here.
                foreach (var item in manDayDatas)
                {
                    工数マスターTableAccessor manHourAccesser = new 工数マスターTableAccessor(Globals.Accessor.Db.PostgreSQL);
                    var result = manHourAccesser.Insert(item);

                    if (result != 1)
                    {
                        string massage = string.Format("{0}から工数ID[{1}]の工数マスター情報登録に失敗しました。{2}もう一度、登録ボタンを押してください", "工数マスターテーブル", item.工数ID,
                           Environment.NewLine);

                        throw new Exception(massage);
                    }
                }

                foreach (var item in manDayDetailed)
                {
                    工数詳細マスターTableAccessor manHourDetailAccesser = new 工数詳細マスターTableAccessor(Globals.Accessor.Db.PostgreSQL);

                    // Delete before insert lets stored records, such as an edited row's main part
                    // or an existing second-day part, be replaced rather than duplicated.
                    var DeleteRecondCount = manHourDetailAccesser.DeleteByKey(item.工数詳細ID);

                    int result = manHourDetailAccesser.Insert(item);

                    if (result != 1)
                    {
                        string massage = string.Format("{0}から工数詳細ID[{1}]の工数詳細マスター情報登録に失敗しました。{2}もう一度、登録ボタンを押してください", "工数詳細マスターテーブル", item.工数詳細ID,
                            Environment.NewLine);

                        throw new Exception(massage);
                    }
                }

                // Reached only when every write succeeded; failures leave by exception.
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

    }
}
