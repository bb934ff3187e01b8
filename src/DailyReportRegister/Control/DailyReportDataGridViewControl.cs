/*
 * Drives a daily-report DataGridView. The constructor wires the grid's events and a row-header
 * context menu with copy, paste, delete and split items. Choosing a process narrows the work list,
 * and the chosen work's judgment division decides whether a work instruction number or a visit
 * rank can be entered. Deleting a row only toggles its delete flag and colour and keeps its 工数ID
 * in deleteBuffer; the row stays in the grid. Callers add rows with Add, check them with
 * CheckDatas, then read them back as 日報データテーブルTableDataSetType records through GetDatas or
 * GetAllDatas.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CommonClassLib.Types.Db.Tables.PostgreSQL;

using CommonProcessLib.Control.Data;
using CommonProcessLib.Control.DataGridViewControl;
using CommonProcessLib.Control.ControlData;
using CommonProcessLib.CustomControl.DataGridViewMaskedTextBox;

using CommonControlsLib.Controls;

using DailyReportRegister.Check;
using DailyReportRegister.Static;
using System.Diagnostics;

namespace DailyReportRegister.Control
{
    /// <summary>
    /// DataGridViewの制御を行うクラス
    /// </summary>
    public class DailyReportDataGridViewControl : DataGridViewControl
    {
        private const int ROW_MAX = 8;
        /// <summary>
        /// Count of leading characters of a work instruction number kept by the split handler when
        /// the exact number is not in the combo list and it falls back to a partial match.
        /// </summary>
        private const int AggregateNumber_MAX = 7;

        /// <summary>
        /// Positions of the copy, paste, delete and split items in the row-header menu. The
        /// constructor and the Opened handler index Items by these values, so the menu passed in
        /// needs at least four items in this order.
        /// </summary>
        private const int IDX_CONTEXT_MENU_STRIP_COPY = 0;
        private const int IDX_CONTEXT_MENU_STRIP_PASTE = 1;
        private const int IDX_CONTEXT_MENU_STRIP_DELET = 2;
        private const int IDX_CONTEXT_MENU_STRIP_SPRIT = 3;

        #region "メンバ変数"
        /// <summary>
        /// The grid this control manages. The same grid is also passed to the base constructor.
        /// </summary>
        private DataGridView target = null;

        /// <summary>
        /// Last value written into the 作業指示書No cell by Add or by validation. ChangedData resets it
        /// to null or to an empty string whenever the cascade clears that cell.
        /// </summary>
        protected object CellValidatingObject = null;

        /// <summary>
        /// Combo editing control that is currently open. It is kept so CellEndEdit can detach the
        /// SelectedIndexChanged handler that EditingControlShowing attached; the grid can reuse one
        /// editing control for many edits, so without this the handler would be attached again on
        /// each edit.
        /// </summary>
        private DataGridViewComboBoxEditingControl dataGridViewComboBox = null;
        #endregion

        #region "パラメータ"
        #region "ContextMenuStrip"
        /// <summary>
        /// One menu shared by every row header. Rows created by Add, paste, split or a value change
        /// get it assigned to their header cell.
        /// </summary>
        private ContextMenuStrip dgvRowsHeaderMenu = null;
        #endregion

        /// <summary>
        /// True when the constructor attached this class's KeyDown handler.
        /// </summary>
        private bool IsKeyDown = false;
        #endregion

        #region "コンストラクタ"
        /// <summary>
        /// DailyReportDataGridViewControlクラスのコンストラクタ
        /// </summary>
        public DailyReportDataGridViewControl(DataGridView target, bool IsKeyDown, List<DataGridViewControlData> controlDataList, ContextMenuStrip dgvRowsHeaderMenu)
            : base(target, IsKeyDown, controlDataList)
        {
            this.target = target;
            // Every value change runs the combo cascade and the row recolouring in
            // target_CellValueChanged.
            this.target.CellValueChanged += new DataGridViewCellEventHandler(target_CellValueChanged);
            this.target.CellValidating += new DataGridViewCellValidatingEventHandler(target_CellValidating);
            this.IsKeyDown = IsKeyDown;

            // The local KeyDown handler, which clears 工数ID and the delete flag in copied rows
            // after Ctrl+C, is attached only when IsKeyDown is true.
            if (IsKeyDown)
            {
                this.target.KeyDown += new KeyEventHandler(target_KeyDown);
            }
            // User deletions go to the soft-delete toggle, which always cancels the real removal.
            this.target.UserDeletingRow += new DataGridViewRowCancelEventHandler(target_UserDeletingRow);
            this.target.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(target_EditingControlShowing);
            this.target.CellEndEdit += new DataGridViewCellEventHandler(target_CellEndEdit);

            this.target.CellLeave += new DataGridViewCellEventHandler(target_CellLeave);

            this.dgvRowsHeaderMenu = dgvRowsHeaderMenu;
            // Items are enabled or disabled when the menu opens, based on the current row
            // selection.
            dgvRowsHeaderMenu.Opened += new EventHandler(dgvRowsHeaderMenu_Opened);
            dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_COPY].Click += new EventHandler(DailyReportDataGridViewControl_CopyClick);
            dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_PASTE].Click += new EventHandler(DailyReportDataGridViewControl_PasteClick);
            dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_DELET].Click += new EventHandler(DailyReportDataGridViewControl_DeleteClick);
            dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_SPRIT].Click += new EventHandler(DailyReportDataGridViewControl_SpritClick);
        }
        #endregion

        #region "イベント"
        /// <summary>
        /// Sets which menu items are usable. With no rows selected, every item is off. With one row
        /// selected, every item is on, but split requires an instruction number, an end time and
        /// delete flag 0. With several rows selected, every item is on except split.
        /// </summary>
        private void dgvRowsHeaderMenu_Opened(object sender, EventArgs e)
        {
            try
            {
                if (target.SelectedRows.Count == 0)
                {
                    //行が選択されていない場合。
                    foreach (ToolStripItem menuItem in dgvRowsHeaderMenu.Items)
                    {
                        menuItem.Enabled = false;
                    }
                }
                else if (target.SelectedRows.Count == 1)
                {
                    //行が一行選択されていた場合
                    foreach (ToolStripItem menuItem in dgvRowsHeaderMenu.Items)
                    {
                        menuItem.Enabled = true;
                    }

                    //分割
                    DataGridViewRow selectRow = target.SelectedRows[0];

                    Debug.Write(selectRow.Index + Environment.NewLine);

                    // Convert.ToString returns an empty string for a null cell, so an empty cell
                    // fails the split test below.
                    string instructionNo = Convert.ToString(selectRow.Cells[StaticClass.IDX_作業指示書No].Value);
                    string endTime = Convert.ToString(selectRow.Cells[StaticClass.IDX_終了時刻].Value);
                    // Convert.ToInt32 returns 0 for a null cell, so a row that has no flag yet
                    // counts as not deleted.
                    int deleteDivision = Convert.ToInt32(selectRow.Cells[StaticClass.IDX_削除フラグ].Value);

                    if (instructionNo != "" && endTime != "" && deleteDivision == 0)
                    {                        
                        dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_SPRIT].Enabled = true;
                    }
                    else
                    {
                        dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_SPRIT].Enabled = false;
                    }

                }
                else
                {
                    //行が複数選択されていた場合(分割はできない。)
                    foreach (ToolStripItem menuItem in dgvRowsHeaderMenu.Items)
                    {
                        menuItem.Enabled = true;
                    }
                    System.Diagnostics.Debug.Write("start" + Environment.NewLine);
                    foreach (DataGridViewRow row in target.SelectedRows)
                    {
                        System.Diagnostics.Debug.Write(row.Index + Environment.NewLine);
                    }
                    System.Diagnostics.Debug.Write("end" + Environment.NewLine);

                    dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_SPRIT].Enabled = false;
                }
            }
            catch (Exception eEx)
            {
                // On an error, every item is re-enabled so the menu is not left partly configured.
                foreach (ToolStripItem menuItem in dgvRowsHeaderMenu.Items)
                {
                    menuItem.Enabled = true;
                }

                MessageBox.Show(eEx.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 分割メニューがクリックされたときのイベントハンドラ
        /// </summary>
        private void DailyReportDataGridViewControl_SpritClick(object sender, EventArgs e)
        {
            try
            {
                // Offset below the current row where the next split piece goes. It starts at 1, so
                // splitting row 4 into three pieces inserts them at rows 5, 6 and 7.
                int Idx = 1;

                // The current row's data is given to SpritForm, which returns the pieces in
                // SpritData.
                DataGridViewData[] data = getDataGridViewData(target.CurrentCell.RowIndex);


                SpritForm spritForm = new SpritForm(data);
                DialogResult ret = spritForm.ShowDialog();

                if (ret == DialogResult.OK)
                {
                    // The original row is soft-deleted first. The delete handler acts on every
                    // selected row, and split is only enabled when exactly one row is selected.
                    DailyReportDataGridViewControl_DeleteClick(null, null);


                    foreach (Types.SelectSpritBuffer buffer in spritForm.SpritData.Values)
                    {

                        // Each piece starts as an array of COLS_MAX slots; columns not set below
                        // stay null.
                        object[] insertData = new object[StaticClass.COLS_MAX];

                        if (buffer.Production.HasValue)
                        {
                            insertData[StaticClass.IDX_工程ID] = buffer.Production.Value;
                        }
                        if (buffer.Work.HasValue)
                        {
                            insertData[StaticClass.IDX_作業ID] = buffer.Work.Value;
                        }
                        if (buffer.WorkDetail.HasValue)
                        {
                            insertData[StaticClass.IDX_作業詳細ID] = buffer.WorkDetail.Value;
                        }

                        // The original row's instruction-number combo supplies the list that each
                        // piece's number is matched against.
                        DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)
                            target.Rows[target.CurrentCell.RowIndex].Cells[StaticClass.IDX_作業指示書No];
                        //リストから検索した物を格納する。
                        object cellFind = null;
                        //検索対象
                        string CellValue = buffer.WorkIndicationNo.ToString();
                        // The first pass looks for an exact match against each item's ToString.
                        foreach (object comboBoxItem in cell.Items)
                        {
                            string comboBoxItemStr = comboBoxItem.ToString();
                            if (comboBoxItemStr.Equals(CellValue))
                            {
                                cellFind = buffer.WorkIndicationNo;
                                break;
                            }
                        }

                        // If there is no exact match, the first AggregateNumber_MAX characters are
                        // kept and the first item containing them is used. For example,
                        // "1234567-2" becomes "1234567", and an item such as "1234567-1" would be
                        // picked. If nothing matches, null is written.
                        if (cellFind == null)
                        {                            
                            //先頭7文字を取り出す
                            string aggregateNumber = CellValue.Remove(AggregateNumber_MAX);

                            foreach (object comboBoxItem in cell.Items)
                            {
                                string comboBoxItemStr = comboBoxItem.ToString();
                                if (comboBoxItemStr.Contains(aggregateNumber))
                                {
                                    cellFind = comboBoxItemStr;
                                    break;
                                }
                            }
                        }

                        insertData[StaticClass.IDX_作業指示書No] = cellFind;

                        if (buffer.Rank.HasValue)
                        {
                            insertData[StaticClass.IDX_訪問ランクID] = buffer.Rank.Value;
                        }

                        insertData[StaticClass.IDX_開始時刻] = buffer.StartDate;
                        insertData[StaticClass.IDX_終了時刻] = buffer.EndDate;

                        // Pieces go below the current row, so its index does not shift and
                        // RowIndex + Idx points at the row just inserted.
                        Insert(target.CurrentCell.RowIndex + Idx, insertData);

                        target.Rows[target.CurrentCell.RowIndex + Idx].HeaderCell.ContextMenuStrip = dgvRowsHeaderMenu;

                        string workIndicationNo = buffer.WorkIndicationNo;

                        if (workIndicationNo != string.Empty && workIndicationNo != null)
                        {
                            // The text before the first "(" is the kind; for example, "share(…)"
                            // gives "share". The kinds share and miss are shown in blue bold.
                            int bracketIndex = workIndicationNo.IndexOf("(");

                            if (bracketIndex > -1)
                            {
                                string syubetsu = workIndicationNo.Substring(0, bracketIndex);

                                if (syubetsu == "share")
                                {
                                    target.Rows[target.CurrentCell.RowIndex + Idx].DefaultCellStyle.ForeColor = Color.Blue;
                                    target.Rows[target.CurrentCell.RowIndex + Idx].DefaultCellStyle.Font = new Font("MS UI Gothic", 9, FontStyle.Bold);
                                }
                                else if (syubetsu == "miss")
                                {
                                    target.Rows[target.CurrentCell.RowIndex + Idx].DefaultCellStyle.ForeColor = Color.Blue;
                                    target.Rows[target.CurrentCell.RowIndex + Idx].DefaultCellStyle.Font = new Font("MS UI Gothic", 9, FontStyle.Bold);
                                }
                            }
                        }

                        Idx++;
                    }
                }

            }
            catch (Exception eEx)
            {
                MessageBox.Show(eEx.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void DailyReportDataGridViewControl_PasteClick(object sender, EventArgs e)
        {
            try
            {
                // The row count is recorded before pasting so the loop below touches only the rows
                // the paste appended.
                int RowCount = target.RowCount;
                KeyEventArgs eArgs = new KeyEventArgs(Keys.V | Keys.Control);
                // Paste runs through the base key handler by simulating Ctrl+V.
                base.target_KeyDown(target, eArgs);
                for (int idx = RowCount; idx < target.RowCount; idx++)
                {
                    target.Rows[idx].HeaderCell.ContextMenuStrip = dgvRowsHeaderMenu;
                    // Pasted rows lose their 工数ID so they are saved as new records, not as the
                    // copied ones.
                    target.Rows[idx].Cells[StaticClass.IDX_工数ID].Value = null;
                }
            }
            catch (Exception eEx)
            {
                MessageBox.Show(eEx.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void DailyReportDataGridViewControl_CopyClick(object sender, EventArgs e)
        {
            try
            {
                // Copy runs through the base class's key handler by simulating Ctrl+C. This calls
                // it directly and does not go through this class's own target_KeyDown.
                KeyEventArgs eArgs = new KeyEventArgs(Keys.C | Keys.Control);
                base.target_KeyDown(target, eArgs);
            }
            catch (Exception eEx)
            {
                MessageBox.Show(eEx.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void DailyReportDataGridViewControl_DeleteClick(object sender, EventArgs e)
        {
            try
            {
                // Each selected row is passed through the soft-delete toggle on its own, so in a
                // mixed selection flagged rows are restored and unflagged rows are marked.
                foreach (DataGridViewRow row in target.SelectedRows)
                {
                    DataGridViewRowCancelEventArgs eArgs = new DataGridViewRowCancelEventArgs(row);
                    target_UserDeletingRow(target, eArgs);
                }
            }
            catch (Exception eEx)
            {
                MessageBox.Show(eEx.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void target_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                // Shows the failing cell's column and row with the exception text; nothing is
                // shown when no exception is attached.
                if (e.Exception != null)
                {
                    string message = string.Format("(COL:{0}, ROW:{1}) のセルでエラーが発生しました。\n\n説明: {2}", e.ColumnIndex, e.RowIndex, e.Exception.Message);
                    MessageBox.Show(message, "エラーが発生しました", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception eEx)
            {
                MessageBox.Show(eEx.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void target_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception eEx)
            {
                MessageBox.Show(eEx.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        private void target_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Detaches the combo handler when editing ends, so a later edit in a different column
            // does not fire the cascade for the wrong cell.
            if (dataGridViewComboBox != null)
            {
                dataGridViewComboBox.SelectedIndexChanged -= new EventHandler(dataGridViewComboBox_SelectedIndexChanged);
                dataGridViewComboBox = null;
            }
        }

        private void target_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Debug.Write(e.Row.Index + "\r\n");
                // Rows without a 工数ID were never saved, so there is nothing to record for them.
                if (e.Row.Cells[StaticClass.IDX_工数ID].Value != null)
                {
                    deleteBuffer.Add(System.Convert.ToInt32(e.Row.Cells[StaticClass.IDX_工数ID].Value));
                }
            }
            catch (Exception eEx)
            {
                MessageBox.Show(eEx.Message);
            }
        }

        /// <summary>
        /// Toggles soft deletion. A flagged row gets flag 0, loses the delete colour, and has its
        /// 工数ID removed from deleteBuffer. An unflagged row gets flag 1 and DELETE_COLOR, and its
        /// 工数ID is added once.
        /// </summary>
        private void target_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {                
                Debug.Write(e.Row.Index + "\r\n");
                int deleteFlag = System.Convert.ToInt32(e.Row.Cells[StaticClass.IDX_削除フラグ].Value);
                if (deleteFlag == 1)
                {
                    Debug.Write("TRUE\r\n");

                    // A row without a 工数ID converts to 0 here, so only an ID of 0 in the buffer
                    // would be removed for it.
                    if (deleteBuffer.Contains(System.Convert.ToInt32(e.Row.Cells[StaticClass.IDX_工数ID].Value)))
                    {
                        int value = System.Convert.ToInt32(e.Row.Cells[StaticClass.IDX_工数ID].Value);
                        deleteBuffer.Remove(value);
                    }

                    e.Row.Cells[StaticClass.IDX_削除フラグ].Value = 0;
                    e.Row.DefaultCellStyle.BackColor = System.Drawing.Color.Empty;
                }
                else
                {
                    if (e.Row.Cells[StaticClass.IDX_工数ID].Value != null)
                    {
                        // The Contains check keeps deleteBuffer free of duplicate IDs.
                        if (!deleteBuffer.Contains(System.Convert.ToInt32(e.Row.Cells[StaticClass.IDX_工数ID].Value)))
                        {
                            deleteBuffer.Add(System.Convert.ToInt32(e.Row.Cells[StaticClass.IDX_工数ID].Value));
                        }
                    }

                    e.Row.DefaultCellStyle.BackColor = Static.StaticClass.DELETE_COLOR;

                    Debug.Write("FALSE\r\n");
                    e.Row.Cells[StaticClass.IDX_削除フラグ].Value = 1;
                }
            }
            catch (Exception eEx)
            {
                MessageBox.Show(eEx.Message);
            }
            finally
            {
                // Set in finally, so the grid never removes the row, even if the toggle throws.
                e.Cancel = true;
            }
        }

        #region "プロパティ"
        /// <summary>
        /// 削除日報データを取得する
        /// </summary>
        /// <returns>削除日報データ</returns>
        public List<int> DeleteBuffer
        {
            get
            {
                // Returns the same list instance the control uses, so a caller that changes it
                // changes which rows GetDatas skips.
                return deleteBuffer;
            }
        }
        #endregion

        #region "メソッド"
        public int Add(object[] addData, bool IsNextDay)
        {
            try
            {
                // The row is taken to be the last one in the grid, and the fields below are set on
                // it after base.Add.
                int Idx = base.Add(addData);

                // The instruction number is written into the cell explicitly and kept as the last
                // validated value.
                CellValidatingObject = addData[StaticClass.IDX_作業指示書No];

                target.Rows[target.Rows.Count - 1].Cells[StaticClass.IDX_作業指示書No].Value = CellValidatingObject;

                // A new row starts not deleted; IsNextDay is stored in the hidden day-crossing
                // column.
                target.Rows[target.Rows.Count - 1].Cells[StaticClass.IDX_削除フラグ].Value = 0;
                target.Rows[target.Rows.Count - 1].Cells[StaticClass.IDX_日跨ぎフラグ].Value = IsNextDay;

                target.Rows[target.Rows.Count - 1].HeaderCell.ContextMenuStrip = dgvRowsHeaderMenu;

                return Idx;
            }
            catch (Exception eEx)
            {
                throw eEx;
            }
        }

        /// <summary>
        /// Returns the day-crossing flag of each non-deleted row, in grid order. A missing delete
        /// flag counts as 0, and a missing day-crossing value converts to false.
        /// </summary>
        public List<bool> GetIsNextDates()
        {
            try
            {
                List<bool> ret = new List<bool>();

                //追加された日報データリストを取得する
                foreach (DataGridViewRow addRow in target.Rows)
                {
                    int deleteFlag = Convert.ToInt32(addRow.Cells[StaticClass.IDX_削除フラグ].Value);
                    if (deleteFlag == 0)
                    {                      

                        bool IsNextDay = Convert.ToBoolean(addRow.Cells[StaticClass.IDX_日跨ぎフラグ].Value);

                        ret.Add(IsNextDay);
                    }
                }
                return ret;
            }
            catch (Exception eEx)
            {
                throw eEx;
            }
        }

        /// <summary>
        /// コンボボックスの編集開始時に入力方法の設定とイベントの登録を行う
        /// </summary>
        private void target_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The cursor in use is saved and restored in finally, so the wait cursor never stays
            // after an error.
            Cursor currentCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (e.Control is DataGridViewComboBoxEditingControl)
                {
                    DataGridView targetGridView = (DataGridView)sender;
                    // Only the instruction-number column gets a typeable drop-down, limited to 21
                    // characters. CellValidating then rejects typed text that is not in the list.
                    if (targetGridView.CurrentCell.OwningColumn.Name.Equals(targetGridView.Columns[StaticClass.IDX_作業指示書No].Name))
                    {
                        //ドロップダウンとコンボボックスを表示する
                        DataGridViewComboBoxEditingControl ctrl = (DataGridViewComboBoxEditingControl)e.Control;
                        ctrl.MaxLength = 21;
                        ctrl.DropDownStyle = ComboBoxStyle.DropDown;
                    }

                    //イベント作成
                    dataGridViewComboBox = (DataGridViewComboBoxEditingControl)e.Control;
                    // Every combo editing control, in any column, gets the cascade handler while
                    // it is open.
                    dataGridViewComboBox.SelectedIndexChanged += new EventHandler(dataGridViewComboBox_SelectedIndexChanged);
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        private void dataGridViewComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The current cell's coordinates are read before the try block and passed on with the
            // editing control as sender.
            DataGridViewComboBoxEditingControl ctrl = (DataGridViewComboBoxEditingControl)sender;
            int ColIndex = target.CurrentCell.ColumnIndex;
            int RowIndex = target.CurrentCell.RowIndex;
            try
            {
                ChangedData(sender, RowIndex, ColIndex);
            }
            catch (Exception eEx)
            {
                MessageBox.Show(eEx.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 工程詳細と作業内容のコンボボックス作成
        /// </summary>
        private void ChangedData(object sender, int RowIndex, int ColIndex)
        {
            try
            {
                if (ColIndex == StaticClass.IDX_工程ID)
                {
                    DataGridViewComboBoxCell koteiCell = (DataGridViewComboBoxCell)target.Rows[RowIndex].Cells[StaticClass.IDX_工程ID];
                    DataGridViewComboBoxCell sagyoCell = (DataGridViewComboBoxCell)target.Rows[RowIndex].Cells[StaticClass.IDX_作業ID];

                    //作業内容をクリアする
                    DeleteComboBoxCell(RowIndex, StaticClass.IDX_作業ID);
                    // Setting cell values here raises CellValueChanged again. Clearing the work
                    // cell re-enters this method on the work branch with an empty ID, which
                    // returns early.
                    sagyoCell.Value = null;
                    SetComboBoxCellAuto(RowIndex, StaticClass.IDX_作業ID);

                    //工程にあわせて作業内容一覧を絞込む。
                    string koteiID = string.Empty;
                    // The sender type is compared exactly with GetType, not with is, so subclasses
                    // of these types take neither branch.
                    if (sender.GetType().Equals(typeof(CustomDataGridView)))
                    {
                        CustomDataGridView kotei_DropDownCell = (CustomDataGridView)sender;

                        koteiID = kotei_DropDownCell.Rows[RowIndex].Cells[ColIndex].Value.ToString();
                    }
                    else if (sender.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                    {
                        DataGridViewComboBoxEditingControl kotei_DropDown = (DataGridViewComboBoxEditingControl)sender;

                        koteiID = kotei_DropDown.SelectedValue.ToString();
                    }

                    DataTable dt = (DataTable)sagyoCell.DataSource;

                    // Narrows the work table's default view. For process ID 3 the filter is
                    // "<process ID field name> = 3".
                    dt.DefaultView.RowFilter = string.Format("{0} = {1}", CommonClassLib.Types.Db.Tables.PostgreSQL.工程マスターTableFieldsType.工程ID.Name, koteiID);

                    //作業詳細をクリアする
                    DeleteComboBoxCell(RowIndex, StaticClass.IDX_作業詳細ID);

                    target.Rows[RowIndex].Cells[StaticClass.IDX_作業詳細ID].Value = null;

                    CellValidatingObject = null;

                    //作業指示書Noをクリアする
                    DeleteComboBoxCell(RowIndex, StaticClass.IDX_作業指示書No);

                    target.Rows[RowIndex].Cells[StaticClass.IDX_作業指示書No].Value = null;

                    //訪問ランクをクリアする
                    DeleteComboBoxCell(RowIndex, StaticClass.IDX_訪問ランクID);
                    target.Rows[RowIndex].Cells[StaticClass.IDX_訪問ランクID].Value = null;
                }
                else if (ColIndex == StaticClass.IDX_作業ID)
                {
                    // Exact type tests again: an editing control is not exactly ComboBox, so for
                    // it sagyoID stays empty.
                    string sagyoID = string.Empty;
                    if (sender.GetType().Equals(typeof(CustomDataGridView)))
                    {
                        CustomDataGridView sagyou_DropDownCell = (CustomDataGridView)sender;

                        if (sagyou_DropDownCell.Rows[RowIndex].Cells[ColIndex].Value != null)
                        {
                            sagyoID = sagyou_DropDownCell.Rows[RowIndex].Cells[ColIndex].Value.ToString();
                        }
                    }
                    else if (sender.GetType().Equals(typeof(ComboBox)))
                    {
                        ComboBox sagyou_DropDown = (ComboBox)sender;

                        sagyoID = sagyou_DropDown.SelectedValue.ToString();
                    }

                    DataGridViewComboBoxCell koteiCell = (DataGridViewComboBoxCell)target.Rows[RowIndex].Cells[StaticClass.IDX_工程ID];

                    // With no work chosen, the method stops before the detail column is reset.
                    if (string.IsNullOrEmpty(sagyoID)) return;

                    DataGridViewComboBoxCell workCell = (DataGridViewComboBoxCell)target.Rows[RowIndex].Cells[StaticClass.IDX_作業詳細ID];

                    //作業詳細が入力された状態で作業内容を変更してもコンボボックスが重複しないようにする
                    workCell.Value = null;
                    //作業詳細をコンボボックスモードにする
                    SetComboBoxCellAuto(RowIndex, StaticClass.IDX_作業詳細ID);

                    DataTable dt = (DataTable)workCell.DataSource;

                    System.Data.DataView dataview = dt.DefaultView;
                    // Two-key filter on the detail table, for example "<process field> = 3 And
                    // <work field> = 5". It uses the process value that is already in the row.
                    dataview.RowFilter = string.Format("{0} = {1} And {2} = {3}", CommonClassLib.Types.Db.Tables.PostgreSQL.作業詳細マスターTableFieldsType.工程ID.Name,
                                                                              koteiCell.Value.ToString(),
                                                                              CommonClassLib.Types.Db.Tables.PostgreSQL.作業詳細マスターTableFieldsType.作業ID.Name,
                                                                              sagyoID);

                    string judgmentDivision = Check.Check.GetJudgmentDivision(int.Parse(koteiCell.Value.ToString()), int.Parse(sagyoID));

                    //判定区分によって入力欄を切り替える
                    if ("0".Equals(judgmentDivision))
                    {
                        CellValidatingObject = null;
                        //作業指示書Noと訪問ランクをクリアする
                        DeleteComboBoxCell(RowIndex, StaticClass.IDX_作業指示書No);

                        target.Rows[RowIndex].Cells[StaticClass.IDX_作業指示書No].Value = null;
                        DeleteComboBoxCell(RowIndex, StaticClass.IDX_訪問ランクID);
                        target.Rows[RowIndex].Cells[StaticClass.IDX_訪問ランクID].Value = null;
                    }
                    else if ("1".Equals(judgmentDivision))
                    {
                        // Division 1 makes the instruction number a combo again and clears visit
                        // rank.
                        DeleteComboBoxCell(RowIndex, StaticClass.IDX_作業指示書No);
                        CellValidatingObject = null;
                        CellValidatingObject = string.Empty;
                        target.Rows[RowIndex].Cells[StaticClass.IDX_作業指示書No].Value = null;

                        SetComboBoxCellAuto(RowIndex, StaticClass.IDX_作業指示書No);

                        DeleteComboBoxCell(RowIndex, StaticClass.IDX_訪問ランクID);
                        target.Rows[RowIndex].Cells[StaticClass.IDX_訪問ランクID].Value = null;
                    }
                    else if ("2".Equals(judgmentDivision))
                    {
                        // Division 2 makes visit rank a combo and clears the instruction number.
                        CellValidatingObject = null;
                        DeleteComboBoxCell(RowIndex, StaticClass.IDX_作業指示書No);
                        CellValidatingObject = string.Empty;
                        target.Rows[RowIndex].Cells[StaticClass.IDX_作業指示書No].Value = null;

                        SetComboBoxCellAuto(RowIndex, StaticClass.IDX_訪問ランクID);
                        target.Rows[RowIndex].Cells[StaticClass.IDX_訪問ランクID].Value = null;
                    }
                    else
                    {
                        // Any other division value stops the cascade with an error that names the
                        // value.
                        string message = string.Format("不正な判定区分:{0}を取得しました", judgmentDivision);
                        throw new Exception(message);
                    }
                }
            }
            catch (Exception eEx)
            {
                throw eEx;
            }
        }

        private void target_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // After Ctrl+C, every buffered copied row loses its 工数ID and has flag 0, so
                // pasting it creates a new undeleted row.
                if (e.KeyCode == Keys.C && (e.Modifiers & Keys.Control) == Keys.Control)
                {
                    foreach (object[] clipData in copyBuffer)
                    {
                        clipData[StaticClass.IDX_工数ID] = null;
                        clipData[StaticClass.IDX_削除フラグ] = 0;
                    }
                }

            }
            catch (Exception eEx)
            {
                throw eEx;
            }
        }

        /// <summary>
        /// 列内容修正後のチェック処理
        /// </summary>
        private void target_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only the instruction-number and time columns are checked. The other listed columns
            // pass without checks.
            try
            {
                switch (e.ColumnIndex)
                {
                    case StaticClass.IDX_工程ID:
                        break;
                    case StaticClass.IDX_作業ID:
                        break;
                    case StaticClass.IDX_作業詳細ID:
                        break;
                    case StaticClass.IDX_作業指示書No:
                        DataGridView dgv = (DataGridView)sender;
                        DataGridViewComboBoxCell validationCell = (DataGridViewComboBoxCell)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];

                        //入力された値がコンボボックスに存在しない場合
                        string workIndicationNo = e.FormattedValue.ToString();
                        // Items.Contains compares with Equals, so a typed string matches a string
                        // item with the same text. Non-empty text that is not in the list cancels
                        // the edit; an empty value is allowed.
                        if (!validationCell.Items.Contains(e.FormattedValue))
                        {
                            //新規入力だった場合。
                            if (!string.IsNullOrEmpty(workIndicationNo))
                            {
                                e.Cancel = true;
                            }

                            break;
                        }

                        //種別による文字色判定
                        if (workIndicationNo != string.Empty && workIndicationNo != null)
                        {
                            int bracketIndex = workIndicationNo.IndexOf("(");
                            if (bracketIndex > -1)
                            {
                                string syubetsu = workIndicationNo.Substring(0, bracketIndex);
                                if (syubetsu == "share")
                                {
                                    target.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
                                    target.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("MS UI Gothic", 9, FontStyle.Bold);
                                }
                                else if (syubetsu == "miss")
                                {
                                    target.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
                                    target.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("MS UI Gothic", 9, FontStyle.Bold);
                                }
                                else
                                {
                                    target.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
                                    target.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("MS UI Gothic", 9);
                                }
                            }
                        }

                        CellValidatingObject = e.FormattedValue;

                        // The accepted value is written to the cell and committed right away.
                        dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = CellValidatingObject;

                        target.CommitEdit(DataGridViewDataErrorContexts.Commit);

                        break;
                    case StaticClass.IDX_訪問ランクID:
                        break;
                    case StaticClass.IDX_開始時刻:

                        bool checkRet;

                        // A start time is checked together with the end time in the same row.
                        checkRet = CheckDateTime(e.FormattedValue.ToString(), e.RowIndex, StaticClass.IDX_終了時刻);

                        if (!checkRet)
                        {
                            e.Cancel = true;
                        }
                        break;
                    case StaticClass.IDX_終了時刻:

                        // An end time is checked together with the start time in the same row.
                        checkRet = CheckDateTime(e.FormattedValue.ToString(), e.RowIndex, StaticClass.IDX_開始時刻);

                        if (!checkRet)
                        {
                            e.Cancel = true;
                        }
                        break;
                }
            }
            catch (Exception eEx)
            {
                MessageBox.Show(eEx.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }



        /// <summary>
        /// 時間の妥当性を確認し、不正なら警告する
        /// </summary>
        /// <param name="FormattedValue">入力値</param>
        /// <param name="RowIndex">編集行位置</param>
        /// <param name="ColIndex">比較対象の列(開始欄終了欄切替)</param>
        /// <returns></returns>
        private bool CheckDateTime(string FormattedValue, int RowIndex, int ColIndex)
        {
            // ColIndex is the other time column, which must hold a DataGridViewMaskedTextBoxCell.
            // The entered value must parse first. When the other cell is null or empty, only that
            // parse matters. Otherwise the two values are ordered and must pass both
            // Check.CheckStartDateANDEndDate and Check.CheckTwentyFourDate.
            try
            {
                DataGridViewMaskedTextBoxCell eCell = (DataGridViewMaskedTextBoxCell)target.Rows[RowIndex].Cells[ColIndex];

                if (eCell.Value == null)
                {
                    return CheckDateTime(FormattedValue);
                }

                bool ret;
                string otherValue;

                ret = CheckDateTime(FormattedValue);
                if (!ret)
                {
                    return false;
                }

                otherValue = eCell.Value.ToString();
                if (!string.IsNullOrEmpty(otherValue))
                {
                    DateTime startTime;
                    DateTime endTime;

                    // If the other column is the end column, the entered value is the start. For
                    // example, start "9:00" entered while end is "17:00" gives startTime 9:00 and
                    // endTime 17:00.
                    if (ColIndex == StaticClass.IDX_終了時刻)
                    {
                        startTime = DateTime.Parse(FormattedValue);
                        endTime = DateTime.Parse(otherValue);
                    }
                    else if (ColIndex == StaticClass.IDX_開始時刻)
                    {
                        startTime = DateTime.Parse(otherValue);
                        endTime = DateTime.Parse(FormattedValue);
                    }
                    else
                    {
                        // Used for any other column index: both times are Now. The callers pass
                        // only the two time columns.
                        startTime = DateTime.Now;
                        endTime = DateTime.Now;
                    }

                    ret = Check.Check.CheckStartDateANDEndDate(startTime, endTime);
                    if (!ret)
                    {                       
                        return false;
                    }
                    ret = Check.Check.CheckTwentyFourDate(startTime, endTime);
                    if (!ret)
                    {                        
                        return false;
                    }
                }

                return true;

            }
            catch (Exception eEx)
            {
                throw eEx;
            }
        }

        /// <summary>
        /// After a value change, runs the cascade, gives the row the header menu, and recolours the
        /// row from the kind prefix of its instruction number.
        /// </summary>
        private void target_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                ChangedData(sender, e.RowIndex, e.ColumnIndex);

                target.Rows[e.RowIndex].HeaderCell.ContextMenuStrip = dgvRowsHeaderMenu;

                // 種別による文字色判定
                string workIndicationNo = (string)target.Rows[e.RowIndex].Cells[StaticClass.IDX_作業指示書No].Value;
                
                if (workIndicationNo != string.Empty && workIndicationNo != null)
                {
                    int bracketIndex = workIndicationNo.IndexOf("(");
                    // An instruction number without "(" leaves the row's current colours
                    // unchanged.
                    if (bracketIndex > -1)
                    {
                        string syubetsu = workIndicationNo.Substring(0, bracketIndex);
                        if (syubetsu == "share")
                        {
                            target.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
                            target.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("MS UI Gothic", 9, FontStyle.Bold);
                        }
                        else if (syubetsu == "miss")
                        {
                            target.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
                            target.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("MS UI Gothic", 9, FontStyle.Bold);
                        }
                        else
                        {
                            target.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
                            target.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("MS UI Gothic", 9);
                        }
                    }
                }
                else
                {
                    // An empty or null instruction number resets the row to black regular text.
                    target.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
                    target.Rows[e.RowIndex].DefaultCellStyle.Font = new Font("MS UI Gothic", 9);
                }
            }
            catch (Exception eEx)
            {
                MessageBox.Show(eEx.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 入力された時刻が正常な時刻か確認する。
        /// </summary>
        /// <param name="ValidatingDate">入力時刻</param>
        /// <returns>true(妥当値),false(完全な不正値)</returns>
        private bool CheckDateTime(string ValidatingDate)
        {
            // Parses with DateTime.TryParse in the current culture. On failure it shows a message
            // and returns false; a parse failure never throws.
            try
            {
                DateTime parsedDateTime;
                if (!DateTime.TryParse(ValidatingDate, out parsedDateTime))
                {
                    string message = string.Format("正常な日時ではありません。\n\r正しい日時を入れてください");
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                    return false;
                }
                return true;
            }
            catch (Exception eEx)
            {
                throw eEx;
            }
            finally
            {
            }
        }


        /// <summary>
        /// 入力データのチェック
        /// </summary>
        public void CheckDatas()
        {
            // Checks rows in the order returned by base.GetDatas and stops at the first bad row.
            // That row is painted ALERT_COLOR and an exception with the message is thrown. Idx in
            // the data list is used as the grid row index.
            try
            {
                List<object[]> checkDatas = base.GetDatas();

                bool AddErr = false;
                string eMessage = string.Empty;


                for (int Idx = 0; Idx < checkDatas.Count; Idx++)
                {
                    object[] data = checkDatas[Idx];

                    //削除の場合は関係無し
                    if (Convert.ToInt32(data[StaticClass.IDX_削除フラグ]) == 1)
                    {
                        // Rows flagged as deleted are skipped because they will not be saved.
                        continue;
                    }

                    if (data[StaticClass.IDX_工程ID] == null)
                    {
                        AddErr = true;
                        eMessage = "工程が未入力です";
                    }
                    else if (data[StaticClass.IDX_作業ID] == null)
                    {
                        AddErr = true;
                        eMessage = "作業が未入力です";
                    }
                    
                    // Runs even when process or work is missing, where they convert to 0. A
                    // message set afterwards for division 1 or 2 replaces the one set above.
                    string judgmentDivision = Check.Check.GetJudgmentDivision(Convert.ToInt32(data[StaticClass.IDX_工程ID]), Convert.ToInt32(data[StaticClass.IDX_作業ID]));
                    if ("1".Equals(judgmentDivision))
                    {
                        if (data[StaticClass.IDX_作業指示書No] == null)
                        {
                            AddErr = true;
                            eMessage = "作業指示 No が未入力です";
                        }
                    }
                    else if ("2".Equals(judgmentDivision))
                    {
                        if (data[StaticClass.IDX_訪問ランクID] == null)
                        {
                            AddErr = true;
                            eMessage = "訪問ランクが未入力です";
                        }
                    }

                    if (AddErr)
                    {
                        target.Rows[Idx].DefaultCellStyle.BackColor = Static.StaticClass.ALERT_COLOR;
                        throw new Exception(eMessage);
                    }
                }
            }
            catch (Exception eEx)
            {
                throw eEx;
            }
        }
        #endregion

        #region "型変換"
        /// <summary>
        /// DataGridViewの一行のデータを日報データに変換する
        /// </summary>
        /// <param name="oriData"></param>
        /// <returns>日報データ</returns>
        private 日報データテーブルTableDataSetType ConvertToObjectData(object[] oriData)
        {
            // Converts one row array into a record; each column is set only when its value is
            // present. For example, an instruction number "A123(x)" is stored as "A123".
            try
            {
                日報データテーブルTableDataSetType retData = new 日報データテーブルTableDataSetType();

                //工程
                if (oriData[StaticClass.IDX_工程ID] != null)
                {
                    retData.工程ID = int.Parse(oriData[StaticClass.IDX_工程ID].ToString());
                }

                //作業
                if (oriData[StaticClass.IDX_作業ID] != null && !string.IsNullOrEmpty(oriData[StaticClass.IDX_作業ID].ToString()))
                {
                    retData.作業ID = int.Parse(oriData[StaticClass.IDX_作業ID].ToString());
                }

                //作業詳細
                if (oriData[StaticClass.IDX_作業詳細ID] != null && !string.IsNullOrEmpty(oriData[StaticClass.IDX_作業詳細ID].ToString()))
                {
                    // A detail value of int.MaxValue is treated as no detail and stored as null.
                    if (Convert.ToInt32(oriData[StaticClass.IDX_作業詳細ID]) != int.MaxValue)
                    {
                        if (oriData[StaticClass.IDX_作業詳細ID] != null)
                        {
                            retData.作業詳細ID = int.Parse(oriData[StaticClass.IDX_作業詳細ID].ToString());
                        }
                        else
                        {
                            retData.作業詳細ID = null;
                        }
                    }
                    else
                    {
                        retData.作業詳細ID = null;
                    }
                }
                else
                {
                    retData.作業詳細ID = null;
                }


                //作業指示書No
                if (oriData[StaticClass.IDX_作業指示書No] != null && !string.IsNullOrEmpty(oriData[StaticClass.IDX_作業指示書No].ToString()))
                {
                    string buffer = oriData[StaticClass.IDX_作業指示書No].ToString();
                    int endPoint = buffer.IndexOf("(");
                    // Only the text before the first "(" is saved as the instruction number.
                    buffer = buffer.Remove(endPoint);
                    retData.作業指示書No = buffer;
                }
                else
                {
                    retData.作業指示書No = null;
                }

                //訪問ランク
                if (oriData[StaticClass.IDX_訪問ランクID] != null)
                {
                    retData.訪問ランクID = oriData[StaticClass.IDX_訪問ランクID].ToString();
                }
                else
                {
                    retData.訪問ランクID = null;
                }

                //開始時刻
                if (oriData[StaticClass.IDX_開始時刻] != null)
                {
                    retData.開始時刻 = DateTime.Parse(oriData[StaticClass.IDX_開始時刻].ToString());
                }
                else
                {
                    retData.開始時刻 = null;
                }

                //終了時刻
                if (oriData[StaticClass.IDX_終了時刻] != null)
                {
                    retData.終了時刻 = DateTime.Parse(oriData[StaticClass.IDX_終了時刻].ToString());
                }
                else
                {
                    retData.終了時刻 = null;
                }

                //工数ＩＤ
                if (oriData[StaticClass.IDX_工数ID] != null && !string.IsNullOrEmpty(oriData[StaticClass.IDX_工数ID].ToString()))
                {
                    retData.工数ID = int.Parse(oriData[StaticClass.IDX_工数ID].ToString());
                }

                return retData;
            }
            catch (Exception eEx)
            {
                throw eEx;
            }
        }
        #endregion

        /// <summary>
        /// DataGridView内の日報データを取得する
        /// </summary>
        /// <param name="Datas">日報データ格納用</param>
        public void GetAllDatas(ref List<日報データテーブルTableDataSetType> Datas)
        {
            // Replaces the caller's list through ref with a record for every grid row. Unlike
            // GetDatas, deleted rows and rows listed in deleteBuffer are included. Combo columns
            // give their code and text columns give their value.
            try
            {
                Datas = new List<日報データテーブルTableDataSetType>();
                List<DataGridViewData[]> dgvDatas = getDataGridViewDatas();

                foreach (DataGridViewData[] dgvData in dgvDatas)
                {
                    object[] data = new object[dgvData.Length];

                    //工程
                    if (dgvData[StaticClass.IDX_工程ID] != null)
                    {
                        data[StaticClass.IDX_工程ID] = dgvData[StaticClass.IDX_工程ID].code;
                    }

                    //作業
                    if (dgvData[StaticClass.IDX_作業ID] != null)
                    {
                        data[StaticClass.IDX_作業ID] = dgvData[StaticClass.IDX_作業ID].code;
                    }

                    //作業詳細
                    if (dgvData[StaticClass.IDX_作業詳細ID] != null)
                    {
                        data[StaticClass.IDX_作業詳細ID] = dgvData[StaticClass.IDX_作業詳細ID].code;
                    }

                    //作業指示書No
                    if (dgvData[StaticClass.IDX_作業指示書No] != null)
                    {
                        // The instruction number takes the displayed value, not a code, because
                        // ConvertToObjectData cuts it at "(".
                        data[StaticClass.IDX_作業指示書No] = dgvData[StaticClass.IDX_作業指示書No].value;
                    }

                    //訪問ランク
                    if (dgvData[StaticClass.IDX_訪問ランクID] != null)
                    {
                        data[StaticClass.IDX_訪問ランクID] = dgvData[StaticClass.IDX_訪問ランクID].code;
                    }

                    //開始時刻
                    if (dgvData[StaticClass.IDX_開始時刻] != null)
                    {
                        data[StaticClass.IDX_開始時刻] = dgvData[StaticClass.IDX_開始時刻].value;
                    }

                    //終了時刻
                    if (dgvData[StaticClass.IDX_終了時刻] != null)
                    {
                        data[StaticClass.IDX_終了時刻] = dgvData[StaticClass.IDX_終了時刻].value;
                    }

                    //工数ＩＤ
                    if (dgvData[StaticClass.IDX_工数ID] != null)
                    {
                        data[StaticClass.IDX_工数ID] = dgvData[StaticClass.IDX_工数ID].value;
                    }

                    Datas.Add(ConvertToObjectData(data));
                }
            }
            catch (Exception eEx)
            {
                throw eEx;
            }
        }

        /// <summary>
        /// コントロールで表示している日報データを取得。
        /// </summary>
        /// <param name="Datas">日報データ格納用</param>
        public void GetDatas(ref List<日報データテーブルTableDataSetType> Datas)
        {
            // Replaces the caller's list through ref. Rows whose 工数ID is in deleteBuffer are
            // skipped, and so are flagged rows that have no 工数ID; every other row is converted.
            try
            {
                Datas = new List<日報データテーブルTableDataSetType>();

                List<object[]> datas = base.GetDatas();
                foreach (object[] data in datas)
                {
                    日報データテーブルTableDataSetType dailyReportData = new 日報データテーブルTableDataSetType();

                    bool IsDeleted = false;

                    //削除日報データの場合、格納しない。
                    foreach (int deleteID in deleteBuffer)
                    {
                        if (data[StaticClass.IDX_工数ID] != null && deleteID == Convert.ToInt32(data[StaticClass.IDX_工数ID]))
                        {
                            IsDeleted = true;
                            break;
                        }
                    }

                    if (IsDeleted)
                    {
                        continue;
                    }

                    int deleteFlag = Convert.ToInt32(data[StaticClass.IDX_削除フラグ]);
                    // A row that was added and then flagged before it was ever saved has nothing
                    // to store.
                    if (data[StaticClass.IDX_工数ID] == null && deleteFlag == 1)
                    {
                        //未登録のまま削除されている
                        continue;
                    }

                    Datas.Add(ConvertToObjectData(data));
                }
            }
            catch (Exception eEx)
            {
                throw eEx;
            }
        }
    }
}
