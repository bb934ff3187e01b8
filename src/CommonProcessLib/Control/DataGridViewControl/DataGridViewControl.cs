/*
 * Wraps a DataGridView whose combo box columns get DataGridViewValueComboBoxCell templates and
 * whose per-column lists come from DataGridViewControlData entries. Rows are added from object
 * arrays through SetRow, which blocks editing, fills the lists of IsDefault columns, then writes
 * values left to right. Reads return raw cell values or value and display pairs. Optional Ctrl+C
 * and Ctrl+V handling copies selected rows into copyBuffer and appends clones of them. This class
 * only clears deleteBuffer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CommonProcessLib.Control.ControlData;
using CommonProcessLib.Control.Data;

namespace CommonProcessLib.Control.DataGridViewControl
{
    /// <summary>
    /// コンボボックス列を持つ DataGridView の行の追加・取得・コピーを行う
    /// </summary>
    public class DataGridViewControl
    {
        private readonly DataGridView target;
        private readonly List<DataGridViewControlData> controlDataList;

        /// <summary>削除の印を付けた行の工数ID</summary>
        protected List<int> deleteBuffer = new List<int>();
        /// <summary>コピーした行（全セルの値）</summary>
        protected List<object[]> copyBuffer = new List<object[]>();

        /// <param name="target">対象のグリッド</param>
        /// <param name="IsKeyDown">Ctrl+C / Ctrl+V でコピー・貼り付けするか</param>
        /// <param name="controlDataList">コンボボックス列の一覧</param>
        public DataGridViewControl(DataGridView target, bool IsKeyDown, List<DataGridViewControlData> controlDataList)
        {
            this.target = target;
            this.controlDataList = controlDataList;
            foreach (DataGridViewComboBoxColumn column in this.target.Columns.OfType<DataGridViewComboBoxColumn>())
            {
                // Only rows created after this use the new template; rows already in the grid keep
                // their old cells.
                column.CellTemplate = new DataGridViewValueComboBoxCell();
            }
            if (IsKeyDown)
            {
                // Attached once and never detached.
                this.target.KeyDown += new KeyEventHandler(target_KeyDown);
            }
        }

        /// <summary>行を末尾に追加し、その位置を返す</summary>
        public int Add(object[] addData)
        {
            // -1 is the value SetRow reads as append.
            return this.SetRow(-1, addData);
        }

        /// <summary>行を指定位置に追加し、その位置を返す</summary>
        public int Insert(int rowIndex, object[] addData)
        {
            return this.SetRow(rowIndex, addData);
        }

        /// <summary>全行のセルの値</summary>
        public List<object[]> GetDatas()
        {
            // When AllowUserToAddRows is on, Rows includes the blank new-row, so its values appear
            // last.
            return this.target.Rows.Cast<DataGridViewRow>().Select(RowValues).ToList();
        }

        /// <summary>一行のセルの値と表示文字（空のセルは null）</summary>
        public DataGridViewData[] getDataGridViewData(int rowIndex)
        {
            // An empty cell gives a null entry, not a DataGridViewData. The array always has one
            // entry per column.
            return this.target.Rows[rowIndex].Cells.Cast<DataGridViewCell>()
                       .Select(cell => cell.Value == null ? null : new DataGridViewData(cell.Value, Convert.ToString(cell.FormattedValue)))
                       .ToArray();
        }

        /// <summary>全行のセルの値と表示文字</summary>
        public List<DataGridViewData[]> getDataGridViewDatas()
        {
            // RowCount includes the new-row when the grid allows adding rows.
            return Enumerable.Range(0, this.target.RowCount).Select(getDataGridViewData).ToList();
        }

        /// <summary>全行を消す</summary>
        public void DeleteRowAll()
        {
            this.target.Rows.Clear();
        }

        /// <summary>削除の印を付けた工数IDを空にする</summary>
        public void FormatDeleteBuffer()
        {
            this.deleteBuffer.Clear();
        }

        /// <summary>全行の選択を切り替える</summary>
        public void Selecteds(bool selected)
        {
            foreach (DataGridViewRow row in this.target.Rows)
            {
                row.Selected = selected;
            }
        }

        /// <summary>
        /// セルに列の一覧の複製を持たせる（絞込みはその行だけにかかる）。1列だけの一覧は文字列として Items に入れる
        /// </summary>
        public void SetComboBoxCellAuto(int rowIndex, int columnIndex)
        {
            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)this.target.Rows[rowIndex].Cells[columnIndex];
            // Find returns null for a column with no DataGridViewControlData entry, and the next
            // access then throws, so the column must be registered.
            DataTable list = this.controlDataList.Find(data => data.ColumnIndex == columnIndex).List;
            // The DataSource is cleared first because Items cannot be changed while a DataSource
            // is set.
            cell.DataSource = null;
            cell.Items.Clear();
            // A single-column table such as "A", "B" becomes the plain items "A" and "B", whose
            // value and display are the same.
            if (list.Columns.Count == 1)
            {
                foreach (DataRow row in list.Rows)
                {
                    cell.Items.Add(Convert.ToString(row[0]));
                }
                return;
            }
            cell.ValueMember = list.Columns[0].ColumnName;
            cell.DisplayMember = list.Columns[1].ColumnName;
            // The copy gives each cell its own DefaultView, so a RowFilter set on one row's list
            // leaves the others untouched.
            cell.DataSource = list.Copy();
        }

        /// <summary>セルの一覧を空にする</summary>
        public void DeleteComboBoxCell(int rowIndex, int columnIndex)
        {
            // Leaves the cell with neither a DataSource nor items, so
            // DataGridViewValueComboBoxCell falls back to base behavior.
            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)this.target.Rows[rowIndex].Cells[columnIndex];
            cell.DataSource = null;
            cell.Items.Clear();
        }

        /// <summary>Ctrl+C で選択行をコピーし、Ctrl+V でコピーした行を末尾に追加する</summary>
        protected void target_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                // SelectedRows is not in row order, so sorting by Index keeps pasted rows in their
                // original order. Each copy replaces the buffer.
                this.copyBuffer = this.target.SelectedRows.Cast<DataGridViewRow>().OrderBy(row => row.Index).Select(RowValues).ToList();
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                foreach (object[] data in this.copyBuffer)
                {
                    // The clone gives each pasted row its own array, so the buffer can be pasted
                    // again. The clone is shallow.
                    this.Add((object[])data.Clone());
                }
            }
        }

        /// <summary>行を追加し（位置が負なら末尾）、一覧と値を入れる</summary>
        private int SetRow(int rowIndex, object[] data)
        {
            // 一覧と値を入れ終わる前に、追加した行が編集を始めないようにする
            DataGridViewEditMode editMode = this.target.EditMode;
            this.target.EditMode = DataGridViewEditMode.EditProgrammatically;
            try
            {
                if (rowIndex < 0)
                {
                    // With AllowUserToAddRows on, the row is added before the new-row and its
                    // index is returned.
                    rowIndex = this.target.Rows.Add();
                }
                else
                {
                    // Rows at and after rowIndex move down by one.
                    this.target.Rows.Insert(rowIndex, 1);
                }
                this.SetCells(rowIndex, data);
                return rowIndex;
            }
            finally
            {
                // Restored even when SetCells throws, so the grid never stays locked.
                this.target.EditMode = editMode;
            }
        }

        private void SetCells(int rowIndex, object[] data)
        {
            // Lists are filled before any value, so each stored value can be matched against its
            // list.
            foreach (DataGridViewControlData controlData in this.controlDataList.Where(item => item.IsDefault))
            {
                this.SetComboBoxCellAuto(rowIndex, controlData.ColumnIndex);
            }
            // 列の順に入れることで、前のコンボボックスの変更が次の一覧を作ってから値が入る
            for (int i = 0; i < data.Length && i < this.target.ColumnCount; i++)
            {
                // Extra data items beyond ColumnCount are ignored. A shorter array leaves the
                // remaining cells empty.
                this.target.Rows[rowIndex].Cells[i].Value = data[i];
            }
        }

        private static object[] RowValues(DataGridViewRow row)
        {
            // Returns raw values with no display text, one entry per column.
            return row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value).ToArray();
        }
    }
}
