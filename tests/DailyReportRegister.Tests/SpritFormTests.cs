/*
 * These tests split one grid row across several indication numbers by ratio. SpritForm is built
 * from the data of the grid's row 0. Each piece is added by choosing a number and a ratio and
 * invoking btnAdd_Click, and btnOK_Click then closes with OK and leaves the pieces in SpritData.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DailyReportRegister.Tests
{
    public class SpritFormTests
    {
        [Fact]
        public void Split_divides_the_period_by_ratio_and_keeps_the_row_ids()
        {
            TestDb.Reset();
            var form = TestDb.LoadForm();
            TestDb.AddRow(form, 2, 1, 1, "share(共通作業)", null, "2026/12/02 09:00", "2026/12/02 12:00", null);
            var sprit = new SpritForm(TestDb.Grid(form).getDataGridViewData(0));
            var numbers = TestDb.Field<ComboBox>(sprit, "drpWorkIndicationNo");
            var ratio = TestDb.Field<NumericUpDown>(sprit, "numRatio");

            // The 180 minutes from 09:00 to 12:00 are shared 50/30/20. That gives 90 minutes
            // (09:00-10:30), 54 minutes (10:30-11:24) and 36 minutes (11:24-12:00), and Allocation
            // holds those minutes.
            foreach (var line in new[] { Tuple.Create("2026001(本社ビル空調更新)", 50), Tuple.Create("2026002(第二工場ライン増設)", 30), Tuple.Create("2026003(倉庫照明LED化)", 20) })
            {
                numbers.SelectedItem = line.Item1;
                ratio.Value = line.Item2;
                TestDb.Invoke(sprit, "btnAdd_Click", null, EventArgs.Empty);
            }
            TestDb.Invoke(sprit, "btnOK_Click", null, EventArgs.Empty);

            Assert.Equal(DialogResult.OK, sprit.DialogResult);
            var pieces = sprit.SpritData.Values;
            Assert.Equal(new[] { "2026001(本社ビル空調更新)", "2026002(第二工場ライン増設)", "2026003(倉庫照明LED化)" }, pieces.Select(piece => piece.WorkIndicationNo));
            // Substring(11) keeps just the HH:mm part of "yyyy/MM/dd HH:mm".
            Assert.Equal(new[] { "09:00-10:30", "10:30-11:24", "11:24-12:00" }, pieces.Select(piece => piece.StartDate.Substring(11) + "-" + piece.EndDate.Substring(11)));
            Assert.Equal(new int?[] { 90, 54, 36 }, pieces.Select(piece => piece.Allocation));
            // Every piece carries the original row's production, work, work detail and empty rank.
            Assert.All(pieces, piece => Assert.Equal(new int?[] { 2, 1, 1, null }, new[] { piece.Production, piece.Work, piece.WorkDetail, piece.Rank }));
            Assert.Equal("2026/12/02 09:00", pieces[0].StartDate);
        }
    }
}
