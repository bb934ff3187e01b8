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
using System.Diagnostics;

namespace DailyReportRegister.Control
{
    /// <summary>
    /// DataGridViewの制御を行うクラス
    /// </summary>
    public class DailyReportDataGridViewControl : DataGridViewControl
    {
        private const int ROW_MAX = 8;
        private const int AggregateNumber_MAX = 7;

        private const int IDX_CONTEXT_MENU_STRIP_COPY = 0;
        private const int IDX_CONTEXT_MENU_STRIP_PASTE = 1;
        private const int IDX_CONTEXT_MENU_STRIP_DELET = 2;
        private const int IDX_CONTEXT_MENU_STRIP_SPRIT = 3;

        #region "メンバ変数"
        private DataGridView target = null;

        protected object CellValidatingObject = null;

        private DataGridViewComboBoxEditingControl dataGridViewComboBox = null;
        #endregion

        #region "パラメータ"
        #region "ContextMenuStrip"
        private ContextMenuStrip dgvRowsHeaderMenu = null;
        #endregion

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
            this.target.CellValueChanged += new DataGridViewCellEventHandler(target_CellValueChanged);
            this.target.CellValidating += new DataGridViewCellValidatingEventHandler(target_CellValidating);
            this.IsKeyDown = IsKeyDown;

            if (IsKeyDown)
            {
                this.target.KeyDown += new KeyEventHandler(target_KeyDown);
            }
            this.target.UserDeletingRow += new DataGridViewRowCancelEventHandler(target_UserDeletingRow);
            this.target.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(target_EditingControlShowing);
            this.target.CellEndEdit += new DataGridViewCellEventHandler(target_CellEndEdit);

            this.target.CellLeave += new DataGridViewCellEventHandler(target_CellLeave);

            this.dgvRowsHeaderMenu = dgvRowsHeaderMenu;
            dgvRowsHeaderMenu.Opened += new EventHandler(dgvRowsHeaderMenu_Opened);
            dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_COPY].Click += new EventHandler(DailyReportDataGridViewControl_CopyClick);
            dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_PASTE].Click += new EventHandler(DailyReportDataGridViewControl_PasteClick);
            dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_DELET].Click += new EventHandler(DailyReportDataGridViewControl_DeleteClick);
            dgvRowsHeaderMenu.Items[IDX_CONTEXT_MENU_STRIP_SPRIT].Click += new EventHandler(DailyReportDataGridViewControl_SpritClick);
        }
        #endregion

        #region "イベント"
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

                    string instructionNo = Convert.ToString(selectRow.Cells[3].Value);
                    string endTime = Convert.ToString(selectRow.Cells[6].Value);
                    int deleteDivision = Convert.ToInt32(selectRow.Cells[8].Value);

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
                int Idx = 1;

                DataGridViewData[] data = getDataGridViewData(target.CurrentCell.RowIndex);


                SpritForm spritForm = new SpritForm(data);
                DialogResult ret = spritForm.ShowDialog();

                if (ret == DialogResult.OK)
                {
                    DailyReportDataGridViewControl_DeleteClick(null, null);


                    foreach (Types.SelectSpritBuffer buffer in spritForm.SpritData.Values)
                    {

                        object[] insertData = new object[8];

                        if (buffer.Production.HasValue)
                        {
                            insertData[0] = buffer.Production.Value;
                        }
                        if (buffer.Work.HasValue)
                        {
                            insertData[1] = buffer.Work.Value;
                        }
                        if (buffer.WorkDetail.HasValue)
                        {
                            insertData[2] = buffer.WorkDetail.Value;
                        }

                        DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)
                            target.Rows[target.CurrentCell.RowIndex].Cells[3];
                        //リストから検索した物を格納する。
                        object cellFind = null;
                        //検索対象
                        string CellValue = buffer.WorkIndicationNo.ToString();
                        foreach (object comboBoxItem in cell.Items)
                        {
                            string comboBoxItemStr = comboBoxItem.ToString();
                            if (comboBoxItemStr.Equals(CellValue))
                            {
                                cellFind = buffer.WorkIndicationNo;
                                break;
                            }
                        }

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

                        insertData[3] = cellFind;

                        if (buffer.Rank.HasValue)
                        {
                            insertData[4] = buffer.Rank.Value;
                        }

                        insertData[5] = buffer.StartDate;
                        insertData[6] = buffer.EndDate;

                        Insert(target.CurrentCell.RowIndex + Idx, insertData);

                        target.Rows[target.CurrentCell.RowIndex + Idx].HeaderCell.ContextMenuStrip = dgvRowsHeaderMenu;

                        string workIndicationNo = buffer.WorkIndicationNo;

                        if (workIndicationNo != string.Empty && workIndicationNo != null)
                        {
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
                int RowCount = target.RowCount;
                KeyEventArgs eArgs = new KeyEventArgs(Keys.V | Keys.Control);
                base.target_KeyDown(target, eArgs);
                for (int idx = RowCount; idx < target.RowCount; idx++)
                {
                    target.Rows[idx].HeaderCell.ContextMenuStrip = dgvRowsHeaderMenu;
                    target.Rows[idx].Cells[7].Value = null;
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
                if (e.Row.Cells[7].Value != null)
                {
                    deleteBuffer.Add(System.Convert.ToInt32(e.Row.Cells[7].Value));
                }
            }
            catch (Exception eEx)
            {
                MessageBox.Show(eEx.Message);
            }
        }

        private void target_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {                
                Debug.Write(e.Row.Index + "\r\n");
                int deleteFlag = System.Convert.ToInt32(e.Row.Cells[8].Value);
                if (deleteFlag == 1)
                {
                    Debug.Write("TRUE\r\n");

                    if (deleteBuffer.Contains(System.Convert.ToInt32(e.Row.Cells[7].Value)))
                    {
                        int value = System.Convert.ToInt32(e.Row.Cells[7].Value);
                        deleteBuffer.Remove(value);
                    }

                    e.Row.Cells[8].Value = 0;
                    e.Row.DefaultCellStyle.BackColor = System.Drawing.Color.Empty;
                }
                else
                {
                    if (e.Row.Cells[7].Value != null)
                    {
                        if (!deleteBuffer.Contains(System.Convert.ToInt32(e.Row.Cells[7].Value)))
                        {
                            deleteBuffer.Add(System.Convert.ToInt32(e.Row.Cells[7].Value));
                        }
                    }

                    e.Row.DefaultCellStyle.BackColor = Static.StaticClass.DELETE_COLOR;

                    Debug.Write("FALSE\r\n");
                    e.Row.Cells[8].Value = 1;
                }
            }
            catch (Exception eEx)
            {
                MessageBox.Show(eEx.Message);
            }
            finally
            {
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
                return deleteBuffer;
            }
        }
        #endregion

        #region "メソッド"
        public int Add(object[] addData, bool IsNextDay)
        {
            try
            {
                int Idx = base.Add(addData);

                CellValidatingObject = addData[3];

                target.Rows[target.Rows.Count - 1].Cells[3].Value = CellValidatingObject;

                target.Rows[target.Rows.Count - 1].Cells[8].Value = 0;
                target.Rows[target.Rows.Count - 1].Cells[9].Value = IsNextDay;

                target.Rows[target.Rows.Count - 1].HeaderCell.ContextMenuStrip = dgvRowsHeaderMenu;

                return Idx;
            }
            catch (Exception eEx)
            {
                throw eEx;
            }
        }

        public List<bool> GetIsNextDates()
        {
            try
            {
                List<bool> ret = new List<bool>();

                //追加された日報データリストを取得する
                foreach (DataGridViewRow addRow in target.Rows)
                {
                    int deleteFlag = Convert.ToInt32(addRow.Cells[8].Value);
                    if (deleteFlag == 0)
                    {                      

                        bool IsNextDay = Convert.ToBoolean(addRow.Cells[9].Value);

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
            Cursor currentCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (e.Control is DataGridViewComboBoxEditingControl)
                {
                    DataGridView targetGridView = (DataGridView)sender;
                    if (targetGridView.CurrentCell.OwningColumn.Name.Equals(targetGridView.Columns[3].Name))
                    {
                        //ドロップダウンとコンボボックスを表示する
                        DataGridViewComboBoxEditingControl ctrl = (DataGridViewComboBoxEditingControl)e.Control;
                        ctrl.MaxLength = 21;
                        ctrl.DropDownStyle = ComboBoxStyle.DropDown;
                    }

                    //イベント作成
                    dataGridViewComboBox = (DataGridViewComboBoxEditingControl)e.Control;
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
                if (ColIndex == 0)
                {
                    DataGridViewComboBoxCell koteiCell = (DataGridViewComboBoxCell)target.Rows[RowIndex].Cells[0];
                    DataGridViewComboBoxCell sagyoCell = (DataGridViewComboBoxCell)target.Rows[RowIndex].Cells[1];

                    //作業内容をクリアする
                    DeleteComboBoxCell(RowIndex, 1);
                    sagyoCell.Value = null;
                    SetComboBoxCellAuto(RowIndex, 1);

                    //工程にあわせて作業内容一覧を絞込む。
                    string koteiID = string.Empty;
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

                    dt.DefaultView.RowFilter = string.Format("{0} = {1}", CommonClassLib.Types.Db.Tables.PostgreSQL.工程マスターTableFieldsType.工程ID.Name, koteiID);

                    //作業詳細をクリアする
                    DeleteComboBoxCell(RowIndex, 2);

                    target.Rows[RowIndex].Cells[2].Value = null;

                    CellValidatingObject = null;

                    //作業指示書Noをクリアする
                    DeleteComboBoxCell(RowIndex, 3);

                    target.Rows[RowIndex].Cells[3].Value = null;

                    //訪問ランクをクリアする
                    DeleteComboBoxCell(RowIndex, 4);
                    target.Rows[RowIndex].Cells[4].Value = null;
                }
                else if (ColIndex == 1)
                {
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

                    DataGridViewComboBoxCell koteiCell = (DataGridViewComboBoxCell)target.Rows[RowIndex].Cells[0];

                    if (string.IsNullOrEmpty(sagyoID)) return;

                    DataGridViewComboBoxCell workCell = (DataGridViewComboBoxCell)target.Rows[RowIndex].Cells[2];

                    //作業詳細が入力された状態で作業内容を変更してもコンボボックスが重複しないようにする
                    workCell.Value = null;
                    //作業詳細をコンボボックスモードにする
                    SetComboBoxCellAuto(RowIndex, 2);

                    DataTable dt = (DataTable)workCell.DataSource;

                    System.Data.DataView dataview = dt.DefaultView;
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
                        DeleteComboBoxCell(RowIndex, 3);

                        target.Rows[RowIndex].Cells[3].Value = null;
                        DeleteComboBoxCell(RowIndex, 4);
                        target.Rows[RowIndex].Cells[4].Value = null;
                    }
                    else if ("1".Equals(judgmentDivision))
                    {
                        DeleteComboBoxCell(RowIndex, 3);
                        CellValidatingObject = null;
                        CellValidatingObject = string.Empty;
                        target.Rows[RowIndex].Cells[3].Value = null;

                        SetComboBoxCellAuto(RowIndex, 3);

                        DeleteComboBoxCell(RowIndex, 4);
                        target.Rows[RowIndex].Cells[4].Value = null;
                    }
                    else if ("2".Equals(judgmentDivision))
                    {
                        CellValidatingObject = null;
                        DeleteComboBoxCell(RowIndex, 3);
                        CellValidatingObject = string.Empty;
                        target.Rows[RowIndex].Cells[3].Value = null;

                        SetComboBoxCellAuto(RowIndex, 4);
                        target.Rows[RowIndex].Cells[4].Value = null;
                    }
                    else
                    {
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
                if (e.KeyCode == Keys.C && (e.Modifiers & Keys.Control) == Keys.Control)
                {
                    foreach (object[] clipData in copyBuffer)
                    {
                        clipData[7] = null;
                        clipData[8] = 0;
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
            try
            {
                switch (e.ColumnIndex)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        DataGridView dgv = (DataGridView)sender;
                        DataGridViewComboBoxCell validationCell = (DataGridViewComboBoxCell)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];

                        //入力された値がコンボボックスに存在しない場合
                        string workIndicationNo = e.FormattedValue.ToString();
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

                        dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = CellValidatingObject;

                        target.CommitEdit(DataGridViewDataErrorContexts.Commit);

                        break;
                    case 4:
                        break;
                    case 5:

                        bool checkRet;

                        checkRet = CheckDateTime(e.FormattedValue.ToString(), e.RowIndex, 6);

                        if (!checkRet)
                        {
                            e.Cancel = true;
                        }
                        break;
                    case 6:

                        checkRet = CheckDateTime(e.FormattedValue.ToString(), e.RowIndex, 5);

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

                    if (ColIndex == 6)
                    {
                        startTime = DateTime.Parse(FormattedValue);
                        endTime = DateTime.Parse(otherValue);
                    }
                    else if (ColIndex == 5)
                    {
                        startTime = DateTime.Parse(otherValue);
                        endTime = DateTime.Parse(FormattedValue);
                    }
                    else
                    {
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

        private void target_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                ChangedData(sender, e.RowIndex, e.ColumnIndex);

                target.Rows[e.RowIndex].HeaderCell.ContextMenuStrip = dgvRowsHeaderMenu;

                // 種別による文字色判定
                string workIndicationNo = (string)target.Rows[e.RowIndex].Cells[3].Value;
                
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
                else
                {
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
            try
            {
                List<object[]> checkDatas = base.GetDatas();

                bool AddErr = false;
                string eMessage = string.Empty;


                for (int Idx = 0; Idx < checkDatas.Count; Idx++)
                {
                    object[] data = checkDatas[Idx];

                    //削除の場合は関係無し
                    if (Convert.ToInt32(data[8]) == 1)
                    {
                        continue;
                    }

                    if (data[0] == null)
                    {
                        AddErr = true;
                        eMessage = "工程が未入力です";
                    }
                    else if (data[1] == null)
                    {
                        AddErr = true;
                        eMessage = "作業が未入力です";
                    }
                    
                    string judgmentDivision = Check.Check.GetJudgmentDivision(Convert.ToInt32(data[0]), Convert.ToInt32(data[1]));
                    if ("1".Equals(judgmentDivision))
                    {
                        if (data[3] == null)
                        {
                            AddErr = true;
                            eMessage = "作業指示 No が未入力です";
                        }
                    }
                    else if ("2".Equals(judgmentDivision))
                    {
                        if (data[4] == null)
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
            try
            {
                日報データテーブルTableDataSetType retData = new 日報データテーブルTableDataSetType();

                //工程
                if (oriData[0] != null)
                {
                    retData.工程ID = int.Parse(oriData[0].ToString());
                }

                //作業
                if (oriData[1] != null && !string.IsNullOrEmpty(oriData[1].ToString()))
                {
                    retData.作業ID = int.Parse(oriData[1].ToString());
                }

                //作業詳細
                if (oriData[2] != null && !string.IsNullOrEmpty(oriData[2].ToString()))
                {
                    if (Convert.ToInt32(oriData[2]) != int.MaxValue)
                    {
                        if (oriData[2] != null)
                        {
                            retData.作業詳細ID = int.Parse(oriData[2].ToString());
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
                if (oriData[3] != null && !string.IsNullOrEmpty(oriData[3].ToString()))
                {
                    string buffer = oriData[3].ToString();
                    int endPoint = buffer.IndexOf("(");
                    buffer = buffer.Remove(endPoint);
                    retData.作業指示書No = buffer;
                }
                else
                {
                    retData.作業指示書No = null;
                }

                //訪問ランク
                if (oriData[4] != null)
                {
                    retData.訪問ランクID = oriData[4].ToString();
                }
                else
                {
                    retData.訪問ランクID = null;
                }

                //開始時刻
                if (oriData[5] != null)
                {
                    retData.開始時刻 = DateTime.Parse(oriData[5].ToString());
                }
                else
                {
                    retData.開始時刻 = null;
                }

                //終了時刻
                if (oriData[6] != null)
                {
                    retData.終了時刻 = DateTime.Parse(oriData[6].ToString());
                }
                else
                {
                    retData.終了時刻 = null;
                }

                //工数ＩＤ
                if (oriData[7] != null && !string.IsNullOrEmpty(oriData[7].ToString()))
                {
                    retData.工数ID = int.Parse(oriData[7].ToString());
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
            try
            {
                Datas = new List<日報データテーブルTableDataSetType>();
                List<DataGridViewData[]> dgvDatas = getDataGridViewDatas();

                foreach (DataGridViewData[] dgvData in dgvDatas)
                {
                    object[] data = new object[dgvData.Length];

                    //工程
                    if (dgvData[0] != null)
                    {
                        data[0] = dgvData[0].code;
                    }

                    //作業
                    if (dgvData[1] != null)
                    {
                        data[1] = dgvData[1].code;
                    }

                    //作業詳細
                    if (dgvData[2] != null)
                    {
                        data[2] = dgvData[2].code;
                    }

                    //作業指示書No
                    if (dgvData[3] != null)
                    {
                        data[3] = dgvData[3].value;
                    }

                    //訪問ランク
                    if (dgvData[4] != null)
                    {
                        data[4] = dgvData[4].code;
                    }

                    //開始時刻
                    if (dgvData[5] != null)
                    {
                        data[5] = dgvData[5].value;
                    }

                    //終了時刻
                    if (dgvData[6] != null)
                    {
                        data[6] = dgvData[6].value;
                    }

                    //工数ＩＤ
                    if (dgvData[7] != null)
                    {
                        data[7] = dgvData[7].value;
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
                        if (data[7] != null && deleteID == Convert.ToInt32(data[7]))
                        {
                            IsDeleted = true;
                            break;
                        }
                    }

                    if (IsDeleted)
                    {
                        continue;
                    }

                    int deleteFlag = Convert.ToInt32(data[8]);
                    if (data[7] == null && deleteFlag == 1)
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
