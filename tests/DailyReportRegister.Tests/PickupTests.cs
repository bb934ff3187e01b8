/*
 * These tests read stored daily report rows for one staff member over one business day and show
 * them in the grid. The day runs from 05:00 to 04:59:59 the next morning, and the following day's
 * window holds no rows. Job names are appended to indication numbers before the rows are placed in
 * the grid. A second test checks that the indication list built for combo cells matches that
 * "number(job name)" text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonControlsLib.Controls;
using CommonProcessLib.Process;
using DailyReportRegister.Data;
using Xunit;

namespace DailyReportRegister.Tests
{
    public class PickupTests
    {
        [Fact]
        public void Pickup_shows_the_stored_business_day_with_names_and_job_names()
        {
            TestDb.Reset();
            var form = TestDb.LoadForm();

            // The rows pass through GetDatasByForNULL, then AppendJobNames, which rewrites each
            // indication number as "number(job name)", and then SetDataGridViewData, which fills
            // the grid.
            var rows = DailyReportDataInfo.GetDatasByForNULL(1001, new DateTime(2026, 12, 1, 5, 0, 0), new DateTime(2026, 12, 2, 4, 59, 59));
            rows = (List<日報データテーブルTableDataSetType>)TestDb.Invoke(form, "AppendJobNames", rows);
            TestDb.Invoke(form, "SetDataGridViewData", rows);

            var grid = TestDb.Field<CustomDataGridView>(form, "gridDatas");
            Assert.Equal(new object[] { "設計", "基本設計", "画面設計", "2026001(本社ビル空調更新)", "", "2026/12/01 09:00", "2026/12/01 12:00" },
                         grid.Rows[0].Cells.Cast<System.Windows.Forms.DataGridViewCell>().Take(7).Select(cell => cell.FormattedValue).ToArray());
            Assert.Equal("A", grid.Rows[2].Cells[4].FormattedValue);
            // Column 7 holds each row's 工数ID as a string.
            Assert.Equal(new object[] { "1", "2", "3" }, grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(row => row.Cells[7].Value).ToArray());

            Assert.Empty(DailyReportDataInfo.GetDatasByForNULL(1001, new DateTime(2026, 12, 2, 5, 0, 0), new DateTime(2026, 12, 3, 4, 59, 59)));
        }

        [Fact]
        public void Work_indication_list_leaves_out_visit_ranks_and_matches_the_grid_text()
        {
            TestDb.Reset();

            var list = GetDataCells.GetWorkIndicationNoDataForList().Cast<string>().ToList();

            Assert.Equal(new[] { "share(共通作業)", "miss(不明作業)", "2026003(倉庫照明LED化)", "2026002(第二工場ライン増設)", "2026001(本社ビル空調更新)" }, list);
            // AppendJobName, given a number and the JOBname from BusinessDataInfo, must build
            // exactly the text used in the list.
            Assert.Contains(GetDataCells.AppendJobName("2026002", BusinessDataInfo.GetDataForDailyReport("2026002").JOBname), list);
            // An unknown number gives back an object whose 指示書NO is null.
            Assert.Null(BusinessDataInfo.GetDataForDailyReport("9999999").指示書NO);
        }
    }
}
