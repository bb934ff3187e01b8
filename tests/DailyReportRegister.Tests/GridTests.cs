/*
 * These tests drive the daily report form through its private members with the TestDb helpers.
 * Each test resets the database, loads a form, and then works either through the new-entry panel's
 * combo boxes or by adding rows straight into the grid control. They check how the chosen
 * production cascades into the work, work detail, indication number and visit rank lists, how rows
 * read back as daily report data, and how in-cell edits commit. They also cover the delete, copy,
 * paste and check actions. Tests share nothing beyond the database that Reset reloads.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CommonControlsLib.Controls;
using Xunit;

namespace DailyReportRegister.Tests
{
    public class GridTests
    {
        /// <summary>
        /// Reads the names a grid combo cell offers. It takes the cell's DataSource as a DataTable
        /// and reads column 1 of each row in its DefaultView, so a filter on the view narrows the
        /// result. The cast throws if the cell's source is not a DataTable.
        /// </summary>
        private static string[] ListNames(DataGridViewCell cell)
        {
            return ((DataTable)((DataGridViewComboBoxCell)cell).DataSource).DefaultView.Cast<DataRowView>().Select(row => (string)row[1]).ToArray();
        }

        [Fact]
        public void Panel_lists_cascade_and_insert_adds_the_entry_to_the_grid()
        {
            TestDb.Reset();
            var form = TestDb.LoadForm();
            var work = TestDb.Combo(form, "drpWork");
            var indication = TestDb.Combo(form, "drpWorkIndicationNo");
            var rank = TestDb.Combo(form, "drpVisitRank");

            // With production 3, the visit rank list is the active one: it is filled and enabled
            // while the indication list is disabled. Production 1 below reverses both states.
            TestDb.Combo(form, "drpProduction").ItemSelect("3");
            work.ItemSelect("1");
            Assert.Equal(new[] { "", "A", "B" }, TestDb.Names(rank));
            Assert.True(rank.Enabled);
            Assert.False(indication.Enabled);

            TestDb.Combo(form, "drpProduction").ItemSelect("1");
            Assert.Equal(new[] { "", "基本設計", "打合せ" }, TestDb.Names(work));
            work.ItemSelect("1");
            Assert.Equal(new[] { "", "画面設計", "DB設計" }, TestDb.Names(TestDb.Combo(form, "drpWorkDetail")));
            Assert.True(indication.Enabled);
            Assert.False(rank.Enabled);
            // The rank names shown for production 3 ("A", "B") must not appear as indication
            // entries.
            Assert.DoesNotContain(TestDb.Names(indication), name => name.StartsWith("A(") || name.StartsWith("B("));

            TestDb.Combo(form, "drpWorkDetail").ItemSelect("2");
            // The indication number is set through Text rather than a selection, and the grid cell
            // shows the same text.
            indication.Text = "2026001(本社ビル空調更新)";
            TestDb.Field<CustomDateTimePicker>(form, "dtpStartDateForNewData").Value = new DateTime(2026, 12, 2);
            TestDb.Field<CustomDateTimePicker>(form, "dtpEndDateForNewData").Value = new DateTime(2026, 12, 2);
            TestDb.Field<CustomMaskedTextBox>(form, "mskStartTimeForNewData").Text = "0900";
            TestDb.Field<CustomMaskedTextBox>(form, "mskEndTimeForNewData").Text = "1200";
            // The handler runs by reflection with a null sender. The check on Rows[0] relies on
            // the new row being the grid's first.
            TestDb.Invoke(form, "btnInsertNewData_Click", null, EventArgs.Empty);

            var row = TestDb.Field<CustomDataGridView>(form, "gridDatas").Rows[0];
            // Only the first seven cells are compared, as formatted text. The empty string is the
            // unset visit rank, and times show as yyyy/MM/dd HH:mm.
            Assert.Equal(new object[] { "設計", "基本設計", "DB設計", "2026001(本社ビル空調更新)", "", "2026/12/02 09:00", "2026/12/02 12:00" },
                         row.Cells.Cast<DataGridViewCell>().Take(7).Select(cell => cell.FormattedValue).ToArray());
        }

        [Fact]
        public void A_row_reads_back_as_daily_report_data_and_its_production_narrows_only_its_own_lists()
        {
            TestDb.Reset();
            var form = TestDb.LoadForm();
            var grid = TestDb.Field<CustomDataGridView>(form, "gridDatas");
            // Arguments follow the order in AddRow's summary. 工数ID "7" is given as a string and
            // reads back as the int 7.
            TestDb.AddRow(form, 1, 1, 2, "2026001(本社ビル空調更新)", null, "2026/12/02 09:00", "2026/12/02 12:00", "7");
            TestDb.AddRow(form, 1, 1, null, null, null, "2026/12/02 12:00", "2026/12/02 13:00", null);

            var data = TestDb.GridDatas(form)[0];
            // The indication text reads back as "2026001", without the bracketed job name. 社員ID
            // 1001 comes from SetUserData and the login made by Reset, not from the row.
            Assert.Equal(new object[] { 1, 1, 2, "2026001", null, new DateTime(2026, 12, 2, 9, 0, 0), new DateTime(2026, 12, 2, 12, 0, 0), 7, 1001 },
                         new object[] { data.工程ID, data.作業ID, data.作業詳細ID, data.作業指示書No, data.訪問ランクID, data.開始時刻, data.終了時刻, data.工数ID, data.社員ID });

            // Changing row 1's production to 2 clears its work and narrows only its own work list.
            // Row 0 keeps the lists for production 1.
            grid.Rows[1].Cells[0].Value = 2;

            Assert.Null(grid.Rows[1].Cells[1].Value);
            Assert.Equal(new[] { "組立", "清掃" }, ListNames(grid.Rows[1].Cells[1]));
            Assert.Equal(new[] { "基本設計", "打合せ" }, ListNames(grid.Rows[0].Cells[1]));
            Assert.Equal(new[] { "画面設計", "DB設計", " " }, ListNames(grid.Rows[0].Cells[2]));
        }

        [Fact]
        public void Editing_a_cell_starts_on_its_value_and_a_new_choice_cascades_to_the_next_lists()
        {
            TestDb.Reset();
            // The form is built and shown here instead of using LoadForm. Setting CurrentCell then
            // opens real editing controls, and DoEvents lets the pending messages run.
            var form = new DailyReportRegistForm();
            form.Show();
            Application.DoEvents();
            var grid = TestDb.Field<CustomDataGridView>(form, "gridDatas");
            TestDb.AddRow(form, 2, 1, 2, null, null, "2026/12/02 12:00", "2026/12/02 13:00", "8");
            TestDb.AddRow(form, 2, 1, null, null, null, "2026/12/02 13:00", "2026/12/02 14:00", null);
            // editor moves the current cell to the given column of row 0, pumps messages and
            // returns the editing control the grid opened. edit casts that control to a ComboBox.
            Func<int, System.Windows.Forms.Control> editor = column =>
            {
                grid.CurrentCell = grid.Rows[0].Cells[column];
                Application.DoEvents();
                return grid.EditingControl;
            };
            Func<int, ComboBox> edit = column => (ComboBox)editor(column);

            // The work editor opens on the stored name. Moving to column 0 and back changes
            // nothing, as the next check shows: production 2 and work 1 stay, and the detail cell
            // still shows its name.
            Assert.Equal("組立", edit(1).Text);
            Assert.Equal("製造", edit(0).Text);
            edit(1);
            Assert.Equal(new object[] { 2, 1, "配線" }, new[] { grid.Rows[0].Cells[0].Value, grid.Rows[0].Cells[1].Value, grid.Rows[0].Cells[2].FormattedValue });

            // Index 0 is picked in the production and work editors, and moving to column 3 commits
            // the choice. Production and work become 1, and the now-stale work detail is cleared
            // to null.
            edit(0).SelectedIndex = 0;
            edit(1).SelectedIndex = 0;
            edit(3);

            Assert.Equal(new object[] { 1, 1, null }, new[] { grid.Rows[0].Cells[0].Value, grid.Rows[0].Cells[1].Value, grid.Rows[0].Cells[2].Value });
            Assert.Contains("2026001(本社ビル空調更新)", ((DataGridViewComboBoxCell)grid.Rows[0].Cells[3]).Items.Cast<string>());

            // 作業指示書No を選び直して別の行へ移る（Mono の CommitEdit は CellValidating を起こす）
            edit(3).Text = "share(共通作業)";
            // Moving to a row below commits the retyped indication text into row 0. The row's fore
            // color then turns blue.
            grid.CurrentCell = grid.Rows[1].Cells[5];
            Application.DoEvents();
            Assert.Equal("share(共通作業)", grid.Rows[0].Cells[3].Value);
            Assert.Equal(System.Drawing.Color.Blue, grid.Rows[0].DefaultCellStyle.ForeColor);

            // 行ヘッダーのクリックでグリッドにフォーカスが移る（Delete キーがグリッドに届く）
            TestDb.Field<Button>(form, "btnPickupDatas").Focus();
            Application.DoEvents();
            // Column -1 gives row 1's header area. OnMouseDown is protected, so a left press 5
            // pixels inside that area is sent by reflection.
            var header = grid.GetCellDisplayRectangle(-1, 1, false);
            typeof(System.Windows.Forms.Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, header.X + 5, header.Y + 5, 0) });
            Application.DoEvents();
            Assert.True(grid.Focused);
            Assert.Equal(1, grid.CurrentCell.RowIndex);

            // Column 5 edits through a MaskedTextBox. The twelve digits fill the mask to
            // "2026/12/02 12:30", which is committed to row 0 on moving to column 6.
            var start = (MaskedTextBox)editor(5);
            Assert.Equal("0000/00/00 00:00", start.Mask);
            start.Text = "202612021230";
            editor(6);
            Assert.Equal("2026/12/02 12:30", grid.Rows[0].Cells[5].Value);
        }

        [Fact]
        public void Delete_key_and_menu_mark_and_unmark_rows_and_keep_the_stored_ids_for_registration()
        {
            TestDb.Reset();
            var form = TestDb.LoadForm();
            var grid = TestDb.Field<CustomDataGridView>(form, "gridDatas");
            var control = TestDb.Grid(form);
            TestDb.AddRow(form, 1, 2, null, null, null, "2026/12/01 12:00", "2026/12/01 13:00", "2");
            TestDb.AddRow(form, 1, 2, null, null, null, "2026/12/02 12:00", "2026/12/02 13:00", null);
            grid.Rows[0].Selected = true;
            grid.Rows[1].Selected = true;

            // ProcessDataGridViewKey is protected, so it is invoked by reflection to simulate the
            // Delete key. It returns true when the grid handled the key.
            var deleteKey = typeof(DataGridView).GetMethod("ProcessDataGridViewKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.True((bool)deleteKey.Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) }));

            // Both selected rows stay in the grid but are marked, and GridDatas skips them. Only
            // row 0 has a stored 工数ID, so DeleteBuffer holds just 2.
            Assert.Equal(2, grid.RowCount);
            Assert.Equal(new[] { 2 }, control.DeleteBuffer);
            Assert.Equal(1, grid.Rows[1].Cells[8].Value);
            Assert.Equal(System.Drawing.Color.Gray, grid.Rows[0].DefaultCellStyle.BackColor);
            Assert.Empty(TestDb.GridDatas(form));
            Assert.Empty(control.GetIsNextDates());

            // Running the delete menu handler with the same rows selected unmarks them. The buffer
            // empties and both rows read back again.
            TestDb.Invoke(control, "DailyReportDataGridViewControl_DeleteClick", null, EventArgs.Empty);

            Assert.Empty(control.DeleteBuffer);
            Assert.Equal(2, TestDb.GridDatas(form).Count);
        }

        [Fact]
        public void Copy_and_paste_add_the_selected_rows_as_new_rows()
        {
            TestDb.Reset();
            var form = TestDb.LoadForm();
            var grid = TestDb.Field<CustomDataGridView>(form, "gridDatas");
            var control = TestDb.Grid(form);
            // Visit rank is given as the int 2 but reads back as the string "2" and shows as "B".
            TestDb.AddRow(form, 3, 1, null, null, 2, "2026/12/01 13:00", "2026/12/01 18:00", "3");
            grid.Rows[0].Selected = true;

            TestDb.Invoke(control, "DailyReportDataGridViewControl_CopyClick", null, EventArgs.Empty);
            TestDb.Invoke(control, "DailyReportDataGridViewControl_PasteClick", null, EventArgs.Empty);

            var datas = TestDb.GridDatas(form);
            Assert.Equal(2, datas.Count);
            // The pasted copy keeps the production, work, rank and times but not the source row's
            // 工数ID.
            Assert.Null(datas[1].工数ID);
            Assert.Equal(new object[] { 3, 1, "2", new DateTime(2026, 12, 1, 13, 0, 0) }, new object[] { datas[1].工程ID, datas[1].作業ID, datas[1].訪問ランクID, datas[1].開始時刻 });
            Assert.Equal("B", grid.Rows[1].Cells[4].FormattedValue);
        }

        [Fact]
        public void Check_refuses_a_row_without_work_or_a_required_work_indication_no()
        {
            TestDb.Reset();
            var form = TestDb.LoadForm();
            var grid = TestDb.Field<CustomDataGridView>(form, "gridDatas");
            var control = TestDb.Grid(form);
            // A production 1 row that has an indication number passes the check.
            TestDb.AddRow(form, 1, 1, null, "2026001(本社ビル空調更新)", null, "2026/12/02 09:00", "2026/12/02 12:00", null);
            control.CheckDatas();

            TestDb.AddRow(form, 1, 1, null, null, null, "2026/12/02 12:00", "2026/12/02 13:00", null);
            // The same production with no indication number throws, and the failing row's
            // background turns red.
            Assert.Equal("作業指示 No が未入力です", Assert.Throws<Exception>(() => control.CheckDatas()).Message);
            Assert.Equal(System.Drawing.Color.Red, grid.Rows[1].DefaultCellStyle.BackColor);

            // Changing production clears the row's work, as the second test shows. The check then
            // fails on the missing work instead.
            grid.Rows[1].Cells[0].Value = 2;
            Assert.Equal("作業が未入力です", Assert.Throws<Exception>(() => control.CheckDatas()).Message);
        }
    }
}
