/*
 * xUnit tests for the overlap, gap and share/miss checks, run against a test database that
 * TestDb.Reset restores before each test that reads it. The checks are called directly with lists
 * or grid data built through TestDb helpers. A false result marks the overlap or gap the test
 * expects, and true means the check passed.
 */
using System;
using System.Collections.Generic;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonControlsLib.Controls;
using CommonProcessLib.Process;
using Xunit;

namespace DailyReportRegister.Tests
{
    public class CheckTests
    {
        /// <summary>
        /// Times below are hour offsets from midnight of this day, e.g. AddHours(12.5) is 12:30.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 12, 1);

        [Fact]
        public void Overlap_with_stored_rows_is_found_unless_they_are_in_the_grid_or_deleted()
        {
            TestDb.Reset();
            var none = new List<日報データテーブルTableDataSetType>();

            // 11:00–12:30 overlaps a stored row for ID 1001.
            Assert.False(Check.Check.checkDateForDB2(none, new List<int>(), 1001, null, Day.AddHours(11), Day.AddHours(12.5)));
            // 18:00–19:00 does not overlap anything stored for 1001.
            Assert.True(Check.Check.checkDateForDB2(none, new List<int>(), 1001, null, Day.AddHours(18), Day.AddHours(19)));
            // The same range passes for ID 1002, which has no stored row there.
            Assert.True(Check.Check.checkDateForDB2(none, new List<int>(), 1002, null, Day.AddHours(11), Day.AddHours(12.5)));

            var inGrid = new List<日報データテーブルTableDataSetType> { new 日報データテーブルTableDataSetType { 工数ID = 1 } };
            // With stored row 1 among the grid rows and ID 2 in the second list, the same
            // 11:00–12:30 range no longer counts as overlapping.
            Assert.True(Check.Check.checkDateForDB2(inGrid, new List<int> { 2 }, 1001, null, Day.AddHours(11), Day.AddHours(12.5)));
        }

        [Fact]
        public void Overlap_with_grid_rows_is_found()
        {
            var rows = new List<日報データテーブルTableDataSetType>
            {
                new 日報データテーブルTableDataSetType { 工数ID = 5, 開始時刻 = Day.AddHours(9), 終了時刻 = Day.AddHours(12) },
            };

            // 11:00–13:00 overlaps the grid row 09:00–12:00.
            Assert.False(Check.Check.checkDataForControl(Day.AddHours(11), Day.AddHours(13), new List<int>(), rows));
            // 12:00–13:00 only touches that row's end, so touching ranges pass.
            Assert.True(Check.Check.checkDataForControl(Day.AddHours(12), Day.AddHours(13), new List<int>(), rows));
            // Listing ID 5 leaves that grid row out of the check.
            Assert.True(Check.Check.checkDataForControl(Day.AddHours(11), Day.AddHours(13), new List<int> { 5 }, rows));
        }

        [Fact]
        public void A_gap_within_a_business_day_is_listed_and_one_across_the_day_change_is_not()
        {
            TestDb.Reset();
            var form = TestDb.LoadForm();
            var grid = TestDb.Field<CustomDataGridView>(form, "gridDatas");
            var system = SystemInformationMaster.GetData();

            // The two time strings land in grid columns 5 and 6, which the edits below change
            // directly.
            TestDb.AddRow(form, 1, 2, null, null, null, "2026/12/02 09:00", "2026/12/02 12:00", null);
            TestDb.AddRow(form, 1, 2, null, null, null, "2026/12/02 13:00", "2026/12/02 17:00", null);
            string message = string.Empty;
            // The hour from 12:00 to 13:00 inside the same business day is reported as missing,
            // and its range appears in message.
            Assert.False(Check.Check.CheckDataForMissingDate(1001, TestDb.GridDatas(form), system, new List<int>(), grid, ref message));
            Assert.Contains("【2026/12/02 12:00】～終了時刻【2026/12/02 13:00】", message);

            // Moving the second row to the next day puts the gap across the day change, which is
            // not reported.
            grid.Rows[1].Cells[5].Value = "2026/12/03 09:00";
            grid.Rows[1].Cells[6].Value = "2026/12/03 10:00";
            message = string.Empty;
            Assert.True(Check.Check.CheckDataForMissingDate(1001, TestDb.GridDatas(form), system, new List<int>(), grid, ref message));

            // 日付変更時刻より前に終わる深夜の行の次は、翌営業日の最初の行
            grid.Rows[0].Cells[5].Value = "2026/12/02 20:00";
            grid.Rows[0].Cells[6].Value = "2026/12/03 03:00";
            grid.Rows[1].Cells[5].Value = "2026/12/03 05:00";
            TestDb.AddRow(form, 1, 2, null, null, null, "2026/12/04 05:00", "2026/12/04 06:00", null);
            // The 12/04 05:00 row likewise follows the 12/03 rows across a day change; passing
            // message as the assertion text shows any unexpected gap.
            Assert.True(Check.Check.CheckDataForMissingDate(1001, TestDb.GridDatas(form), system, new List<int>(), grid, ref message), message);
        }

        [Fact]
        public void Share_and_miss_rows_are_refused_until_split()
        {
            TestDb.Reset();
            var form = TestDb.LoadForm();
            var grid = TestDb.Field<CustomDataGridView>(form, "gridDatas");

            // A row whose number is the miss entry is refused with START_DATE_ERROE.
            TestDb.AddRow(form, 2, 1, null, "miss(不明作業)", null, "2026/12/02 09:00", "2026/12/02 12:00", null);
            Assert.Equal(Check.Check.DATA_CHECK_ENUM.START_DATE_ERROE,
                         Check.Check.checkOrderShareMiss(new List<int>(), TestDb.GridDatas(form), grid));

            // Column 3 holds the 作業指示書No text; putting an ordinary number there makes the same row
            // pass.
            grid.Rows[0].Cells[3].Value = "2026001(本社ビル空調更新)";
            Assert.Equal(Check.Check.DATA_CHECK_ENUM.OK, Check.Check.checkOrderShareMiss(new List<int>(), TestDb.GridDatas(form), grid));
        }
    }
}
