/*
 * xUnit tests for ActionEntry.Entry and ActionEntry.DeleteData against a test database reset at
 * the start of each test. Each test builds a DailyReportRegistForm and adds or loads rows through
 * TestDb helpers. It then runs Entry with the grid data, the grid control's delete buffer and
 * next-date flags, and reads the three tables back with SQL. The asserted IDs assume the reset
 * leaves three rows each in 日報データテーブル and 工数詳細マスター and one in 工数マスター, as the "3,1,3" count shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonControlsLib.Controls;
using CommonProcessLib.Process;
using DailyReportRegister.Action.Entry;
using Xunit;

namespace DailyReportRegister.Tests
{
    public class EntryTests
    {
        /// <summary>
        /// Both string arguments are "1001", the same ID the load calls below use.
        /// </summary>
        private static bool Entry(DailyReportRegistForm form)
        {
            var control = TestDb.Grid(form);
            return ActionEntry.Entry(TestDb.GridDatas(form), "1001", "1001", control.DeleteBuffer, control.GetIsNextDates(), SystemInformationMaster.GetData());
        }

        private static List<工数詳細マスターTableDataSetType> Details(string where)
        {
            // where is spliced into the SQL text, so callers pass a literal condition; ordering by
            // detail ID lets the asserts compare lists by position.
            return Query<工数詳細マスターTableDataSetType>("SELECT * FROM 工数詳細マスター WHERE " + where + " ORDER BY 工数詳細ID");
        }

        private static List<T> Query<T>(string sql) where T : new()
        {
            // Select fills T's properties from columns of the same name.
            return TestDb.Connected(db => db.Select<T>(sql));
        }

        private static string Counts()
        {
            // Gives the row counts of the three tables in this order, joined by commas, e.g.
            // "3,1,3".
            return string.Join(",", new[] { "日報データテーブル", "工数マスター", "工数詳細マスター" }.Select(table => TestDb.Column("SELECT COUNT(*) FROM " + table)[0]));
        }

        [Fact]
        public void Entry_stores_new_rows_with_their_business_day_and_man_hours()
        {
            TestDb.Reset();
            var form = TestDb.LoadForm();
            TestDb.AddRow(form, 1, 1, 1, "2026001(本社ビル空調更新)", null, "2026/12/02 09:00", "2026/12/02 12:00", null);
            TestDb.AddRow(form, 3, 1, null, null, 2, "2026/12/02 12:00", "2026/12/02 17:30", null);
            TestDb.AddRow(form, 1, 2, null, null, null, "2026/12/03 04:00", "2026/12/03 04:30", null);

            Assert.True(Entry(form));

            var reports = Query<日報データテーブルTableDataSetType>("SELECT * FROM 日報データテーブル WHERE 工数ID > 3 ORDER BY 工数ID");
            // The three added rows get report IDs 4, 5 and 6, after the three from the reset, in
            // grid order.
            Assert.Equal(new int?[] { 4, 5, 6 }, reports.Select(row => row.工数ID));
            Assert.Equal(new[] { "2026001", null, null }, reports.Select(row => row.作業指示書No));
            Assert.Equal("2", reports[1].訪問ランクID);

            var days = Query<工数マスターTableDataSetType>("SELECT * FROM 工数マスター ORDER BY 工数ID");
            // The 04:00 row on 12/03 falls into the 12/02 business day, so one man-day row for
            // 12/02 is added next to the one for 12/01.
            Assert.Equal(new DateTime?[] { new DateTime(2026, 12, 1), new DateTime(2026, 12, 2) }, days.Select(row => row.日付));

            var details = Details("工数ID = 2");
            Assert.Equal(new[] { 4, 5, 6 }, details.Select(row => row.工数詳細ID));
            Assert.Equal(new int?[] { 3, 2, null }, details.Select(row => row.業務ID));
            // Worked time is stored as hours and minutes: 3:0, 5:30 and 0:30 for 09:00–12:00,
            // 12:00–17:30 and 04:00–04:30.
            Assert.Equal(new[] { "3:0", "5:30", "0:30" }, details.Select(row => row.稼動_時 + ":" + row.稼動_分));
            Assert.Equal(new[] { "基本設計", "顧客訪問", "打合せ" }, details.Select(row => row.区分４));
            // The detail keeps the clock time but takes the business date: the 12/03 04:00 row is
            // stored as 12/02 04:00.
            Assert.Equal(new DateTime(2026, 12, 2, 4, 0, 0), details[2].開始時間);
        }

        [Fact]
        public void Entry_books_a_row_over_midnight_in_two_parts()
        {
            TestDb.Reset();
            var form = TestDb.LoadForm();
            // 22:00 to 02:00 crosses midnight.
            TestDb.AddRow(form, 1, 2, null, null, null, "2026/12/02 22:00", "2026/12/03 02:00", null);

            Assert.True(Entry(form));

            var details = Details("工数ID = 2");
            Assert.Equal(new[] { 4, 5 }, details.Select(row => row.工数詳細ID));
            // The first part ends at 23:59:59 and counts as 1:59; the second part counts 2:00.
            Assert.Equal(new DateTime?[] { new DateTime(2026, 12, 2, 22, 0, 0), new DateTime(2026, 12, 2, 23, 59, 59) }, new[] { details[0].開始時間, details[0].終了時間 });
            Assert.Equal(new[] { "1:59", "2:0" }, details.Select(row => row.稼動_時 + ":" + row.稼動_分));
            // Only one report row, 4, is stored; detail 5, the second part, has no report row of
            // its own.
            Assert.Equal(new object[] { 4 }, TestDb.Column("SELECT 工数ID FROM 日報データテーブル WHERE 工数ID > 3").ToArray());

            // 翌日分の工数詳細がない登録済みの行: 登録し直すと翌日分が別の工数詳細IDで入り、削除もできる
            Func<DailyReportRegistForm> reload = () =>
            {
                // Removing detail 5 leaves a stored row without its next-day part before the form
                // is reloaded.
                TestDb.Connected(db => db.Execute("DELETE FROM 工数詳細マスター WHERE 工数詳細ID = 5"));
                var reloaded = TestDb.LoadForm();
                // Loads one business day, 05:00 to 04:59:59 the next morning, and shows it as the
                // form would.
                var rows = DailyReportDataInfo.GetDatasByForNULL(1001, new DateTime(2026, 12, 2, 5, 0, 0), new DateTime(2026, 12, 3, 4, 59, 59));
                TestDb.Invoke(reloaded, "SetDataGridViewData", TestDb.Invoke(reloaded, "AppendJobNames", rows));
                return reloaded;
            };
            form = reload();
            Assert.True(Entry(form));
            details = Details("工数ID = 2");
            Assert.Equal(new[] { 4, 5 }, details.Select(row => row.工数詳細ID));
            // The recreated second part runs 00:00–02:00, again under the business date 12/02.
            Assert.Equal(new DateTime?[] { new DateTime(2026, 12, 2, 0, 0, 0), new DateTime(2026, 12, 2, 2, 0, 0) }, new[] { details[1].開始時間, details[1].終了時間 });
            Assert.Equal(new[] { "1:59", "2:0" }, details.Select(row => row.稼動_時 + ":" + row.稼動_分));

            form = reload();
            TestDb.Field<CustomDataGridView>(form, "gridDatas").Rows[0].Selected = true;
            // Selecting the row and calling the delete handler marks it in the delete buffer that
            // Entry receives.
            TestDb.Invoke(TestDb.Grid(form), "DailyReportDataGridViewControl_DeleteClick", null, EventArgs.Empty);
            Assert.True(Entry(form));
            // Deleting the report also removes both details, including the next-day part without a
            // report row.
            Assert.Empty(Details("工数ID = 2"));
            Assert.Empty(TestDb.Column("SELECT 工数ID FROM 日報データテーブル WHERE 工数ID > 3"));
        }

        [Fact]
        public void Entry_deletes_the_rows_marked_deleted_and_rewrites_the_others()
        {
            TestDb.Reset();
            var form = TestDb.LoadForm();
            // Loads business day 12/01 for 1001 from the rows the reset provides, then marks the
            // second grid row deleted.
            var rows = DailyReportDataInfo.GetDatasByForNULL(1001, new DateTime(2026, 12, 1, 5, 0, 0), new DateTime(2026, 12, 2, 4, 59, 59));
            TestDb.Invoke(form, "SetDataGridViewData", TestDb.Invoke(form, "AppendJobNames", rows));
            TestDb.Field<CustomDataGridView>(form, "gridDatas").Rows[1].Selected = true;
            TestDb.Invoke(TestDb.Grid(form), "DailyReportDataGridViewControl_DeleteClick", null, EventArgs.Empty);

            Assert.True(Entry(form));

            // Row 2 is gone from both tables, rows 1 and 3 remain, and row 1 still carries 2026001
            // after being written again.
            Assert.Equal(new object[] { 1, 3 }, TestDb.Column("SELECT 工数ID FROM 日報データテーブル ORDER BY 工数ID").ToArray());
            Assert.Equal(new object[] { 1, 3 }, TestDb.Column("SELECT 工数詳細ID FROM 工数詳細マスター ORDER BY 工数詳細ID").ToArray());
            Assert.Equal(new object[] { "2026001" }, TestDb.Column("SELECT 作業指示書No FROM 日報データテーブル WHERE 工数ID = 1").ToArray());
        }

        [Fact]
        public void Entry_refuses_an_overlap_with_a_stored_row_and_changes_nothing()
        {
            TestDb.Reset();
            var form = TestDb.LoadForm();
            // 17:00–19:00 on 12/01 overlaps a row from the reset, so Entry throws.
            TestDb.AddRow(form, 1, 2, null, null, null, "2026/12/01 17:00", "2026/12/01 19:00", null);

            var ex = Assert.Throws<Exception>(() => Entry(form));

            Assert.StartsWith("既に登録されている作業時間が含まれています。", ex.Message);
            // Unchanged counts show that nothing from the refused entry was written.
            Assert.Equal("3,1,3", Counts());
        }

        [Fact]
        public void DeleteData_removes_the_report_its_man_day_and_details_together()
        {
            TestDb.Reset();

            var form = TestDb.LoadForm();
            TestDb.AddRow(form, 1, 2, null, null, null, "2026/12/02 09:00", "2026/12/02 10:00", null);
            Assert.True(Entry(form));

            // DeleteData(2) removes the man-day 2 created above, with its detail 4 and report 4,
            // leaving the rows from the reset.
            ActionEntry.DeleteData(2);

            Assert.Equal(new object[] { 1, 2, 3 }, TestDb.Column("SELECT 工数ID FROM 日報データテーブル ORDER BY 工数ID").ToArray());
            Assert.Equal("3,1,3", Counts());

            // DeleteData(1) removes man-day 1 together with all three of its reports and details.
            ActionEntry.DeleteData(1);

            Assert.Equal("0,0,0", Counts());
        }
    }
}
