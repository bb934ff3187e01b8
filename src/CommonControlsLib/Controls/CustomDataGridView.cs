/*
 * A DataGridView subclass that adds, in three overrides, behaviour Mono's grid lacks: a guard
 * against re-entrant validation of one cell, row-header clicks that move the current row, focus or
 * open a menu, and Delete-key removal that raises the row-deleting events. The only state is
 * validatingCell, which is set only while one base OnCellValidating call is running.
 */
using System.Linq;
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// データグリッドビュー
    /// </summary>
    public class CustomDataGridView : DataGridView
    {
        /// <summary>
        /// CellValidating を処理中のセル（列, 行）
        /// </summary>
        private System.Drawing.Point? validatingCell = null;

        /// <summary>
        /// あるセルの CellValidating の処理中は、同じセルの CellValidating を再び起こさない
        /// （.NET の CommitEdit はセルを検証しない。Mono の CommitEdit は CellValidating を起こすため、ハンドラーから呼ぶと終わらない）
        /// </summary>
        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            System.Drawing.Point cell = new System.Drawing.Point(e.ColumnIndex, e.RowIndex);
            // A nested call for the same column and row returns without raising CellValidating
            // again and leaves e.Cancel unchanged.
            if (this.validatingCell == cell)
            {
                return;
            }

            this.validatingCell = cell;
            try
            {
                base.OnCellValidating(e);
            }
            finally
            {
                // Cleared in finally, so an exception from a handler does not block later
                // validation of this cell.
                this.validatingCell = null;
            }
        }

        /// <summary>
        /// 行ヘッダーのクリックでその行を現在の行にしてグリッドにフォーカスを移し（行の選択なので編集は始めない）、右クリックで行ヘッダーの ContextMenuStrip を開く
        /// （.NET の DataGridView と同じ動き。Mono の DataGridView はいずれも行わないため、ここで行う）
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            HitTestInfo hit = this.HitTest(e.X, e.Y);
            // Only hits on the header of an existing row go on; anything else keeps just the base
            // behaviour.
            if (hit.Type != DataGridViewHitTestType.RowHeader || hit.RowIndex < 0)
            {
                return;
            }

            DataGridViewRow row = this.Rows[hit.RowIndex];
            // The current cell moves only for a plain left click with no modifier key, on a row
            // that is not current yet, and only when the grid has a column to hold it.
            if (e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.None && this.ColumnCount > 0
                && (this.CurrentCell == null || this.CurrentCell.RowIndex != hit.RowIndex))
            {
                this.CurrentCell = row.Cells[0];
                row.Selected = true;
            }
            if (e.Button == MouseButtons.Left)
            {
                // Every left click on a row header ends a pending edit before focus moves to the
                // grid.
                this.EndEdit();
                this.Focus();
            }
            else if (e.Button == MouseButtons.Right && row.HeaderCell.ContextMenuStrip != null)
            {
                // The menu opens at the mouse position, in grid coordinates.
                row.HeaderCell.ContextMenuStrip.Show(this, e.Location);
            }
        }

        /// <summary>
        /// Delete キーで選択行（新規行を除く）ごとに UserDeletingRow を起こし、取り消されなかった行だけを消す
        /// （.NET の DataGridView と同じ動き。Mono の DataGridView はこのイベントを起こさずに行を消すため、ここで行う）
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // Other keys, and Delete while deletion is off, a cell is in edit mode or no whole row
            // is selected, go to the base handling, so Delete inside an editor still edits the
            // text.
            if (e.KeyCode != Keys.Delete || !this.AllowUserToDeleteRows || this.IsCurrentCellInEditMode || this.SelectedRows.Count == 0)
            {
                return base.ProcessDataGridViewKey(e);
            }

            // ToList copies the selection first, because removing rows changes SelectedRows while
            // it is enumerated; the new row is skipped.
            foreach (DataGridViewRow row in this.SelectedRows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).ToList())
            {
                DataGridViewRowCancelEventArgs args = new DataGridViewRowCancelEventArgs(row);
                this.OnUserDeletingRow(args);
                if (!args.Cancel)
                {
                    this.Rows.Remove(row);
                    // UserDeletedRow is raised only after the row has been removed.
                    this.OnUserDeletedRow(new DataGridViewRowEventArgs(row));
                }
            }
            // Returning true marks Delete handled even when every deletion was cancelled, so the
            // base code does not remove rows itself.
            return true;
        }
    }
}
