using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// データグリッドビュー
    /// </summary>
    public class CustomDataGridView : DataGridView
    {
        /// <summary>
        /// 行ヘッダーのクリックでその行を現在の行にし、右クリックで行ヘッダーの ContextMenuStrip を開く
        /// （.NET の DataGridView と同じ動き。Mono の DataGridView はどちらも行わないため、ここで行う）
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            HitTestInfo hit = this.HitTest(e.X, e.Y);
            if (hit.Type != DataGridViewHitTestType.RowHeader || hit.RowIndex < 0)
            {
                return;
            }

            DataGridViewRow row = this.Rows[hit.RowIndex];
            if (e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.None && this.ColumnCount > 0
                && (this.CurrentCell == null || this.CurrentCell.RowIndex != hit.RowIndex))
            {
                this.CurrentCell = row.Cells[0];
                row.Selected = true;
            }
            else if (e.Button == MouseButtons.Right && row.HeaderCell.ContextMenuStrip != null)
            {
                row.HeaderCell.ContextMenuStrip.Show(this, e.Location);
            }
        }
    }
}
