/*
 * Backs the daily work report form, where one staff member's time entries are viewed, added and
 * saved. Load reads the system information record and keeps it in systemData, because both the
 * pickup and the save need its four-character day-change time. Load also fills the staff and
 * production lists and creates dgvControl, which every grid operation then goes through. A pickup
 * turns two picker dates into a window bounded by the day-change time, queries the records,
 * attaches job names and loads them into the grid. Insert checks the new-entry fields against the
 * grid and the database and adds one row; Register runs a chain of checks and passes the rows and
 * the delete buffer to ActionEntry.Entry. Choosing a production refills the work list, and
 * choosing a work refills the work detail list and enables either the work order or the visit rank
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using CommonControlsLib.Controls;
using CommonProcessLib.Control.ControlData;

using CommonProcessLib.Types;
using DailyReportRegister.Data;
using CommonProcessLib.Process;
using CommonClassLib.Globals;
using CommonProcessLib.CustomControl.DataGridViewMaskedTextBox;

using DailyReportRegister.Control;
using DailyReportRegister.Action.Entry;
using DailyReportRegister.Static;
using CommonClassLib.Types.Db;
using CommonClassLib.Types.Db.DataAccess;

using CommonClassLib.Types.Db.Tables.PostgreSQL;


/// <summary>
/// 日報登録閲覧
/// </summary>
namespace DailyReportRegister
{
    /// <summary>
    /// 日報登録閲覧フォーム
    /// </summary>
    public partial class DailyReportRegistForm : Form
    {
        /// <summary>
        /// Upper limit for a pickup, compared with the whole-day difference between the two window
        /// ends computed in btnPickupDatas_Click.
        /// </summary>
        private const int REFER_DAY_MAX = 90;                   // 一括照会を行える最大日数

        /// <summary>
        /// Year padded to four digits and month, day, hour and minute to two, matching the
        /// "0000/00/00 00:00" mask of the grid's start and end columns. Month 3 becomes "03";
        /// seconds are never written.
        /// </summary>
        private const string DATETIME_FORMAT = "{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}";        // 時間輩出フォーマット

        /// <summary>
        /// Most records a single pickup puts in the grid; anything past this count is dropped
        /// before the rows are built.
        /// </summary>
        private const int DATA_MAX_COUNT = 10000;

        // 閲覧済みデータの開始日付
        private DateTime StartDateForPickup;
        // 閲覧済みデータの終了日付
        private DateTime EndDateForPickup;

        // データグリッドビュー制御
        private DailyReportDataGridViewControl dgvControl = null;
        // 照会条件
        private PickupColumn picCol = null;
        // システム情報
        private システム情報マスターTableDataSetType systemData = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DailyReportRegistForm()
        {
            // Creates the controls and attaches the event handlers; all data-dependent setup waits
            // for the Load handler.
            this.InitializeComponent();
        }

        /// <summary>
        /// Fromのload処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">e</param>
        private void DailyReportRegistForm_Load(object sender, EventArgs e)
        {
            // Any exception in the steps below, including the day-change time check, ends in one
            // message box and Close, so the form never stays open half initialised.
            try
            {
                // タイトル表示の編集
                this.Text = string.Format("{0} [Rev {1}]", this.Text, InitParam.VERSION);

                // AutoScroll is switched on before the scroll position is reset, so the form
                // starts scrolled to its top-left corner.
                this.AutoScroll = true;

                // スクロール位置を先頭に設定
                this.AutoScrollPosition = new Point(0, 0);

                // The work order and visit rank lists start disabled; drpWork_SelectedIndexChanged
                // enables at most one of them, depending on the judgment division.
                this.drpWorkIndicationNo.Enabled = false;
                // Stays disabled until a work whose judgment division is "2" is chosen.
                this.drpVisitRank.Enabled = false;

                // Kept in a field, because btnPickupDatas_Click reads the day-change time from it
                // and btnRegist_Click passes the whole record to the checks and to
                // ActionEntry.Entry.
                this.systemData = SystemInformationMaster.GetData();
                // The pickup reads characters 0-1 of this value as the hour and 2-3 as the minute,
                // so anything that is not exactly four characters stops the form from loading.
                if (this.systemData.日付変更時刻 == null || this.systemData.日付変更時刻.Length != 4)
                {
                    // Thrown so that the catch below shows this text and closes the form.
                    throw new Exception("システム情報マスターの日付変更時刻に不備があります。\n\rマスターを再度確認してください");
                }

                this.grpAll.Clear();

                //社員のデータセットを取得し社員リストを作成
                List<社員マスターTableDataSetType> list = new List<社員マスターTableDataSetType>();
                // Each StaffData from GetWithoutGoOffWorkDay contributes its 社員 record to the
                // staff list.
                foreach (StaffData staffData in StaffInfo.GetWithoutGoOffWorkDay())
                {
                    list.Add(staffData.Get社員());
                }
                // The staff list feeds drpName, whose selected Id is later parsed as the staff ID
                // for queries, overlap checks and saving.
                this.drpName.Create(list.ToArray(), false);

                //ログインしているユーザの社員IDを使って表示
                var id = LoginUserData.getID().ToString();
                // The login user is preselected only when that ID is in the list; otherwise the
                // combo stays empty and a pickup stops at the staff name check.
                if (drpName.ItemExist(id))
                    drpName.ItemSelect(id);

                // Only 権限コード "1" keeps the staff combo enabled. Other users are locked to the
                // preselected entry. A null 権限コード would make Equals throw, and the catch then
                // closes the form.
                if (!LoginUserData.StaffData.Get社員情報().権限コード.Equals("1"))
                {
                    //ログインユーザが管理者権限以外の場合、コンボボックスをロックする
                    this.drpName.Enabled = false;
                }

                // The pickup range defaults to today through today.
                this.dtpStartDateForPickup.Value = DateTime.Now;
                this.dtpEndDateForPickup.Value = DateTime.Now;

                // Loads the production list and leaves nothing selected, so work, work detail,
                // work order and visit rank stay empty until a production is chosen.
                this.drpProduction.Create(ProductionInfo.GetDatas().ToArray(), true);
                this.drpProduction.ItemSelect(null);

                // Both new-entry dates default to today; only their date part is used when the
                // times are combined in btnInsertNewData_Click.
                this.dtpStartDateForNewData.Value = DateTime.Now;
                this.dtpEndDateForNewData.Value = DateTime.Now;

                // Runs last. If an earlier step throws, dgvControl stays null, and the catch
                // closes the form.
                this.CreateDataGridViewControlData();
            }
            catch (Exception ex)
            {
                // Shows the exception text, for example the day-change time message thrown above.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Close raises FormClosing, so the exit confirmation of
                // DailyReportRegistForm_FormClosing also appears on this path.
                Close();
            }
        }

        #region データグリッドビューと新規追加結合ロジック
        /// <summary>
        /// 作業指示書フォーカス喪失
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">e</param>
        private void drpWorkIndicationNo_Validating(object sender, CancelEventArgs e)
        {
            // Rejects typed work order text that matches no entry in the combo's list, and keeps
            // the focus on the combo until the text is valid or empty.
            try
            {
                // Attached in InitializeComponent to drpWorkIndicationNo only, so the cast always
                // succeeds.
                CustomComboBox comboBox = (CustomComboBox)sender;

                // An empty list means the combo was never filled for the current work. Clearing
                // the text here stops stale input from reaching the grid on insert.
                if (comboBox.Items.Count == 0)
                {
                    // コンボボックスにアイテムが無い場合はチェック処理なし
                    comboBox.Text = string.Empty;
                    // Returning without setting e.Cancel lets the focus leave.
                    return;
                }
                
                // Exact, case-sensitive match of the combo text against each item's ToString.
                // drpWork_SelectedIndexChanged always appends an empty-string item, so empty text
                // matches it and passes.
                foreach (object item in comboBox.Items)
                {
                    // アイテムの文字列を取得する
                    string textOfControl = item.ToString();

                    // DBから取得した作業指示書 Noのリストと照合し一致した場合はループを抜ける
                    if (textOfControl.Equals(comboBox.Text))
                    {
                        // A match ends validation with the focus free to move on.
                        return;
                    }
                }

                // Reached only when the list has items and none of them equals the typed text.
                string message = "存在しない作業指示書 No です。\r\n 正しい作業指示書 No を入力してください";
                // The error is shown before the text is cleared, so the user sees the message
                // while their entry is still visible.
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // テキストボックスをクリアすることでフォーカスが外れても入力可能に
                // ※この処理がないと現状では一度フォーカスがここにあった来たらどう操作しても
                //   作業指示書 Noのドロップダウンが押せない
                comboBox.Text = string.Empty;
                // Cancelling holds the focus here. Because the text is already empty, the next
                // Validating run matches the empty item and lets the focus go.
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                // Errors here are only reported, and e.Cancel stays as it was.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 内部データ操作
        #region データグリッドビュー制御
        /// <summary>
        /// データグリッドビューのためのコントロール生成
        /// </summary>
        private void CreateDataGridViewControlData()
        {
            // Each entry pairs a data cell source from GetDataCells with the grid column index
            // from StaticClass where it applies. Only the production entry passes true as its last
            // argument.
            List<DataGridViewControlData> list = new List<DataGridViewControlData>();
            // Production column source, at StaticClass.IDX_工程ID.
            list.Add(new DataGridViewControlData(DailyReportRegister.Data.GetDataCells.GetProductionData(), StaticClass.IDX_工程ID, true));
            // Work column source, at StaticClass.IDX_作業ID.
            list.Add(new DataGridViewControlData(DailyReportRegister.Data.GetDataCells.GetWorkData(), StaticClass.IDX_作業ID, false));
            // Work detail column source, at StaticClass.IDX_作業詳細ID.
            list.Add(new DataGridViewControlData(DailyReportRegister.Data.GetDataCells.GetWorkDetailData(), StaticClass.IDX_作業詳細ID, false));
            // Work order number column source, at StaticClass.IDX_作業指示書No.
            list.Add(new DataGridViewControlData(DailyReportRegister.Data.GetDataCells.GetWorkIndicationNoData(), StaticClass.IDX_作業指示書No, false));
            // Visit rank column source, at StaticClass.IDX_訪問ランクID.
            list.Add(new DataGridViewControlData(DailyReportRegister.Data.GetDataCells.GetVisitRankData(), StaticClass.IDX_訪問ランクID, false));

            // The wrapper receives gridDatas, the five column sources and the row-header context
            // menu (copy, paste, delete, split). Every later row add, clear, read and
            // delete-buffer access goes through dgvControl.
            this.dgvControl = new DailyReportDataGridViewControl(this.gridDatas, true, list, this.dgvRowsHeaderMenu);
        }
        #endregion
        #endregion

        #region イベント処理
        /// <summary>
        /// フォーム終了前処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント情報</param>
        private void DailyReportRegistForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every Close, from btnExit_Click or elsewhere, passes through this Yes/No prompt.
            try
            {
                // Trim also strips the two leading ideographic spaces of LblTitle's text, because
                // U+3000 counts as whitespace.
                string message = this.LblTitle.Text.Trim() + "を終了しますか？";
                // Button2 makes No the default, so pressing Enter keeps the form open.
                DialogResult result = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);

                // Any other button leaves the form open.
                if (result == DialogResult.Yes)
                {
                    // Saves the settings. The form's Location is data-bound to the
                    // DailyRegistrationView setting, so the window position is kept for the next
                    // start.
                    DailyReportRegister.Properties.Settings.Default.Save();

                    // Lets the close go ahead.
                    e.Cancel = false;
                }
                else
                {
                    // Cancelling leaves the form and any unsaved grid rows as they were.
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                // If showing the prompt fails, e.Cancel keeps its incoming value and the close
                // decision is left to the framework.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 製造日報登録閲覧フォーム　キーボードイベント
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベントステータス</param>
        private void DailyReportRegistForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this handler sees keys before the focused control does.
            try
            {
                // Outside the grid, Enter moves the focus forward like Tab. A null ActiveControl
                // would throw here and reach the catch.
                if ((!this.ActiveControl.Name.Equals(this.gridDatas.Name)) && (e.KeyCode == Keys.Return))
                    this.ProcessTabKey(true);
            }
            catch (Exception err)
            {
                // Errors are only shown; the key still reaches its control.
                MessageBox.Show(err.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// データ照会
        /// ボタン処理ハンドラ
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベントステータス</param>
        private void btnPickupDatas_Click(object sender, EventArgs e)
        {
            // The Yes/No prompt comes before anything else, so No changes neither the cursor nor
            // the grid.
            string message = "日報データを照会しますか？";
            DialogResult result = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);

            // Only No is possible besides Yes with these buttons.
            if (result == DialogResult.No)
            {
                // Nothing has changed yet, so an early return is enough.
                return;
            }

            // Saved so the finally block restores it on every exit, including the early returns
            // below.
            Cursor currentCursor = Cursor.Current;
            try
            {
                // The wait cursor covers the query, the per-record job name lookups and filling
                // the grid.
                Cursor.Current = Cursors.WaitCursor;

                // Hides and empties the error box left over from an earlier registration.
                this.ClearForTxt_Err();

                // Checks the combo text rather than SelectedItem; the selected Id is parsed later
                // for the query.
                if (string.IsNullOrEmpty(this.drpName.Text))
                {
                    // 社員名チェック
                    message = "社員名を選択してください";
                    // Each input check reports its own message and moves the focus to the field at
                    // fault.
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.drpName.Focus();
                    return;
                }

                // The custom picker's Value is nullable, so an empty picker is caught here instead
                // of throwing at .Value below.
                if (!this.dtpStartDateForPickup.Value.HasValue)
                {
                    // 開始日未指定チェック
                    message = "開始日を指定してください";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.dtpStartDateForPickup.Focus();
                    return;
                }

                // The end picker gets the same empty check as the start picker.
                if (!this.dtpEndDateForPickup.Value.HasValue)
                {
                    // 終了日未指定チェック
                    message = "終了日を指定してください";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.dtpEndDateForPickup.Focus();
                    return;
                }

                int fieldOfDateChangeHour;
                int fieldOfDateChangeMinute;

                // Appending "" turns the two chars into a string; char + char alone would add
                // their code values. For example "0530" gives hour 5 here.
                fieldOfDateChangeHour = Convert.ToInt32(this.systemData.日付変更時刻[0] + "" + this.systemData.日付変更時刻[1]);
                // Characters 2 and 3 give the minute, 30 for "0530".
                fieldOfDateChangeMinute = Convert.ToInt32(this.systemData.日付変更時刻[2] + "" + this.systemData.日付変更時刻[3]);


                // 開始日時
                this.StartDateForPickup = this.dtpStartDateForPickup.Value.Value.Date;
                // The window starts on the start date at the day-change time. With "0530" and
                // start date D this is D 05:30:00.
                this.StartDateForPickup = new DateTime(this.StartDateForPickup.Year, this.StartDateForPickup.Month, this.StartDateForPickup.Day,
                                                       fieldOfDateChangeHour, fieldOfDateChangeMinute, 0);

                // One minute before the day-change time supplies the end's hour and minute: 05:30
                // gives 05:29.
                DateTime tmpDateTime = this.StartDateForPickup.AddMinutes(-1);
                // Only the date of the end picker is used; its time part is dropped.
                this.EndDateForPickup = this.dtpEndDateForPickup.Value.Value.Date;
                // The end moves one day past the picked end date, because a work day runs until
                // the next day-change time.
                this.EndDateForPickup = this.EndDateForPickup.Date.AddDays(1);
                // With "0530" and end date E the window ends at E+1 05:29:59, so the day D to E+1
                // window is closed at both ends.
                this.EndDateForPickup = new DateTime(this.EndDateForPickup.Year, this.EndDateForPickup.Month, this.EndDateForPickup.Day, tmpDateTime.Hour, tmpDateTime.Minute, 59);

                // 日付チェック
                if (!DailyReportRegister.Check.Check.CheckStartDateANDEndDate(this.StartDateForPickup, this.EndDateForPickup))
                {
                    // On failure the focus goes to the start picker and the grid is left
                    // untouched.
                    this.dtpStartDateForPickup.Focus();
                    return;
                }

                // The difference of the dates only, ignoring the time of day.
                TimeSpan timeSpan = this.EndDateForPickup.Date - this.StartDateForPickup.Date;

                // Because the end is one day past the picked end date, picking the 1st of a month
                // through the day 89 days later gives a 90-day difference and passes, while one
                // day more gives 91 and is refused.
                if (timeSpan.Days > REFER_DAY_MAX)
                {
                    // 一括照会が行える最大的数値以上の場合は処理を中断する
                    message = string.Format("終了日が開始日の {0} 日間を超えています。\r\n確認してください", REFER_DAY_MAX);
                    // The message names the same limit as REFER_DAY_MAX.
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.dtpStartDateForPickup.Focus();
                    return;
                }

                // Rows are cleared only after every check has passed, so a refused pickup keeps
                // the earlier results.
                this.dgvControl.DeleteRowAll();

                // The selected staff Id is parsed with int.Parse; Id text that is not a number
                // throws and reaches the catch.
                List<日報データテーブルTableDataSetType> listOfInformation = DailyReportDataInfo.GetDatasByForNULL(int.Parse(this.drpName.SelectedItem.Id),
                                                                                                                     this.StartDateForPickup, this.EndDateForPickup);
                // Truncates to the first DATA_MAX_COUNT items. For 10250 results,
                // RemoveRange(10000, 250) keeps items 0 through 9999.
                if (listOfInformation.Count > DATA_MAX_COUNT)
                {
                    // The excess is removed before AppendJobNames, so only the kept records cost a
                    // lookup each.
                    listOfInformation.RemoveRange(DATA_MAX_COUNT, listOfInformation.Count - DATA_MAX_COUNT);
                }

                // データ照会処理、指定した社員の指示書No、開始時間、終了時間、On・OFFどれかに該当するリストの返却
                listOfInformation = this.AppendJobNames(listOfInformation);

                // データテーブル操作
                this.SetDataGridViewData(listOfInformation);

                // Adding rows leaves a row selected, so the selection is cleared after the grid is
                // filled.
                this.gridDatas.ClearSelection();         //　rowAddを通るときに選択されてしまう為、クリア


                // Register is enabled only when the pickup loaded rows; an empty result disables
                // it again.
                if (listOfInformation.Count != 0)
                {
                    // Register now has loaded rows to check and save.
                    this.btnRegist.Enabled = true;

                }
                else
                {
                    // An empty result turns Register off again after an earlier pickup.
                    this.btnRegist.Enabled = false;
                }

                // Stores the staff name text and the computed window, and only when the pickup got
                // this far without an exception.
                this.picCol = new PickupColumn(this.drpName.Text, this.StartDateForPickup, this.EndDateForPickup);
            }
            catch (Exception ex)
            {
                // 例外処理ハンドラ
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every path, so the wait cursor never stays on after a failed or refused
                // pickup.
                Cursor.Current = currentCursor;
            }
        }


        /// <summary>
        /// 指示書No欄にJOBnameを付け編集する
        /// </summary>
        /// <param name="DailyReportDatas">編集する日報データのデータセットリスト</param>
        /// <returns>編集後の日報データのデータセットリスト</returns>
        private List<日報データテーブルTableDataSetType> AppendJobNames(List<日報データテーブルTableDataSetType> DailyReportDatas)
        {
            // Edits the records in place and returns the same list object. An exception stops the
            // loop partway, leaving earlier items edited and later ones as they were.
            try
            {
                // Each record with a work order number costs one BusinessDataInfo lookup.
                foreach (日報データテーブルTableDataSetType item in DailyReportDatas)
                {
                    // Records with a null or empty number are left alone.
                    if (!string.IsNullOrEmpty(item.作業指示書No))
                    {
                        // The lookup key is the record's own number, before any job name is
                        // attached.
                        業務マスターTableDataSetType dataOfBusiness = BusinessDataInfo.GetDataForDailyReport(item.作業指示書No);
                        // An empty 指示書NO in the lookup result is taken to mean the number was not
                        // found.
                        if (!string.IsNullOrEmpty(dataOfBusiness.指示書NO))
                        {
                            // The number is replaced by the text GetDataCells.AppendJobName builds
                            // from the number and the JOBname.
                            item.作業指示書No = DailyReportRegister.Data.GetDataCells.AppendJobName(item.作業指示書No, dataOfBusiness.JOBname);
                        }
                        else
                        {
                            // A number with no business record is blanked, so the grid cell shows
                            // no work order.
                            item.作業指示書No = string.Empty;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are shown, and the list, edited as far as the loop got, is still
                // returned.
                MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The same list instance as the argument.
            return DailyReportDatas;
        }

        /// <summary>
        /// 日報データグリッドビューへのセットを行う
        /// </summary>
        /// <param name="DailyReportDatas">セットする日報データ</param>
        private void SetDataGridViewData(List<日報データテーブルTableDataSetType> DailyReportDatas)
        {
            // Turns each record into one row array, with values placed at the StaticClass column
            // indexes; slots that are not set stay null.
            try
            {
                // Rows are added in list order; this method does no sorting.
                foreach (日報データテーブルTableDataSetType setDatDataSetType in DailyReportDatas)
                {
                    // Sized to StaticClass.COLS_MAX, so every column index used below must be less
                    // than it.
                    object[] objRow = new object[StaticClass.COLS_MAX];
                    // Production and work IDs are copied without a null check.
                    objRow[StaticClass.IDX_工程ID] = setDatDataSetType.工程ID;
                    objRow[StaticClass.IDX_作業ID] = setDatDataSetType.作業ID;
                    // データ作業詳細IDがNullじゃないかどうか
                    if (setDatDataSetType.作業詳細ID != null)
                    {
                        // A null 作業詳細ID leaves this slot null, so the detail cell is blank.
                        objRow[StaticClass.IDX_作業詳細ID] = setDatDataSetType.作業詳細ID;
                    }

                    // Takes the number as AppendJobNames left it, with a job name attached or
                    // blanked.
                    objRow[StaticClass.IDX_作業指示書No] = setDatDataSetType.作業指示書No;

                    // 訪問ランクIDがNullじゃないかを判断
                    if (setDatDataSetType.訪問ランクID != null)
                    {
                        // Converted with Convert.ToInt32 before it is stored in the rank column
                        // slot.
                        objRow[StaticClass.IDX_訪問ランクID] = Convert.ToInt32(setDatDataSetType.訪問ランクID);   // 訪問ランク
                    }
                    
                    // 開始時刻がNullじゃないかを判断
                    if (setDatDataSetType.開始時刻 != null)
                    {
                         // Written as text in the DATETIME_FORMAT layout, so seconds are dropped
                         // from the grid value.
                         objRow[StaticClass.IDX_開始時刻] = string.Format(DailyReportRegistForm.DATETIME_FORMAT, setDatDataSetType.開始時刻.Value.Year,
                                                                                         setDatDataSetType.開始時刻.Value.Month,
                                                                                         setDatDataSetType.開始時刻.Value.Day,
                                                                                         setDatDataSetType.開始時刻.Value.Hour,
                                                                                         setDatDataSetType.開始時刻.Value.Minute); 
                    }

                    // 終了時刻がNullじゃないかを判断
                    if (setDatDataSetType.終了時刻 != null)
                    {
                        // Same formatting as the start time; a null end leaves the cell empty.
                        objRow[StaticClass.IDX_終了時刻] = string.Format(DailyReportRegistForm.DATETIME_FORMAT, setDatDataSetType.終了時刻.Value.Year,
                                                                                         setDatDataSetType.終了時刻.Value.Month,
                                                                                         setDatDataSetType.終了時刻.Value.Day,
                                                                                         setDatDataSetType.終了時刻.Value.Hour,
                                                                                         setDatDataSetType.終了時刻.Value.Minute);
                    }

                    // 日跨ぎフラグ取得
                    bool NextDayFlag = false;
                    // Dates only, so an entry from 23:30 to 00:30 the next day gives Days = 1 and
                    // sets the flag, while 08:00 to 17:00 on one day gives 0.
                    if ((setDatDataSetType.開始時刻 != null) && (setDatDataSetType.終了時刻 != null))
                    {
                        // 日付の年月日のみを比較し日跨ぎを判定する
                        TimeSpan diffTimeSpan = setDatDataSetType.終了時刻.Value.Date - setDatDataSetType.開始時刻.Value.Date;
                        
                        // Any positive day difference counts as crossing midnight.
                        if (diffTimeSpan.Days > 0)
                        {
                            NextDayFlag = true;
                        }
                        else
                        {
                            NextDayFlag = false;
                        }
                    }
                    else
                    {
                        // A record missing either time is never flagged.
                        NextDayFlag = false;
                    }

                    // Nullable .Value throws InvalidOperationException when a record has no 工数ID,
                    // which ends the loop at that record.
                    objRow[StaticClass.IDX_工数ID] = setDatDataSetType.工数ID.Value.ToString();
                    
                    // The flag goes to dgvControl along with the row array; rows added by
                    // btnInsertNewData_Click always pass false.
                    this.dgvControl.Add(objRow, NextDayFlag);
                }
            }
            catch (Exception e)
            {
                // Rethrows to the caller, whose catch shows the message.
                throw e;
            }
        }

        /// <summary>
        /// 「挿入」ボタンを押された処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベントステータス</param>
        private void btnInsertNewData_Click(object sender, EventArgs e)
        {
            // Checks the new-entry fields against the grid and the database, then appends one grid
            // row; nothing is written to the database here.
            try
            {
                #region 入力値検査

                // 工程
                if (string.IsNullOrEmpty(this.drpProduction.Text))
                {
                    // Missing required fields are reported by throwing; the catch at the end of
                    // this method shows the text.
                    throw new Exception("工程が選択されていません");
                }

                // 作業
                if (string.IsNullOrEmpty(this.drpWork.Text))
                {
                    // Both IDs are parsed right below, so both selections must be present first.
                    throw new Exception("作業が選択されていません");
                }

                #region  作業指示書と訪問ランクは必須チェック
                // 作業指示書の判断用フラグ

                string judgmentDivision;
                // ComboBoxに入ってる工程ID
                int productionID = int.Parse(this.drpProduction.SelectedItem.Id);
                // ComboBoxに入ってる作業ID
                int workID = int.Parse(this.drpWork.SelectedItem.Id);

                // "0" requires neither field, "1" requires the work order number, "2" requires the
                // visit rank, and any other value requires nothing. drpWork_SelectedIndexChanged
                // uses the same division to enable the combos.
                judgmentDivision = DailyReportRegister.Check.Check.GetJudgmentDivision(productionID, workID);

                //非表示
                if ("0".Equals(judgmentDivision))
                {
                    // (データベースから取ったJudgmentFlg)が0だったら必須じゃない
                    // 必須じゃないから何もしない。
                }
                // 作業指示書は必須
                else if ("1".Equals(judgmentDivision))
                {

                    // Checks the text, not a selection; drpWorkIndicationNo_Validating has already
                    // made sure the text is empty or matches a list entry.
                    if (string.IsNullOrEmpty(this.drpWorkIndicationNo.Text))
                    {
                        // The focus moves before the throw, so it is on the combo when the message
                        // closes.
                        this.drpWorkIndicationNo.Focus();
                        throw new System.Exception("作業指示 No は必須入力です。\r\n必ず入力してください。");
                    }
                }
                // 訪問ランクは必須
                else if ("2".Equals(judgmentDivision))
                {
                    // The visit rank combo is a drop-down list, so its text is empty only when
                    // nothing is selected.
                    if (string.IsNullOrEmpty(this.drpVisitRank.Text))
                    {
                        // As with the work order, the focus is set first and the throw then shows
                        // the message.
                        this.drpVisitRank.Focus();
                        throw new System.Exception("訪問ランクは必須入力です。\r\n必ず入力してください。");
                    }

                }

                #endregion

                // 開始日時
                object startTimeData = this.mskStartTimeForNewData.ValidateText();
                // ValidateText parses the masked text as the ValidatingType, DateTime, and returns
                // null when it cannot, for example with an incomplete "1_:__".
                if (startTimeData == null)
                {
                    // A parse failure is reported here with its own message and return, not
                    // through the throw-and-catch path used above.
                    string message = "開始時間に正常な値を設定してください。";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.mskStartTimeForNewData.Focus();
                    return;
                }

                // A time without a date cannot form a start, so an empty picker is reported as
                // well.
                if (!this.dtpStartDateForNewData.Value.HasValue)
                {
                    string message = "開始日を指定してください";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.dtpStartDateForNewData.Focus();
                    return;
                }

                // Parsed a second time from the same text, so the result matches the check above.
                DateTime time = (DateTime)this.mskStartTimeForNewData.ValidateText();
                // The date comes from the picker and the time of day from the masked box.
                DateTime startTime = this.dtpStartDateForNewData.Value.Value;
                // With picker date D and text "08:30" this gives D 08:30:00.
                startTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, time.Hour, time.Minute, time.Second);


                // 終了日時
                object endTimeData = this.mskEndTimeForNewData.ValidateText();
                // The end time box gets the same parse check as the start.
                if (endTimeData == null)
                {
                    string message = "終了時間に正常な値を設定してください。";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.mskEndTimeForNewData.Focus();
                    return;
                }

                // The end picker gets the same empty check.
                if (!this.dtpEndDateForNewData.Value.HasValue)
                {
                    string message = "終了日を指定してください";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.dtpEndDateForNewData.Focus();
                    return;
                }

                // Same parse as the null check above; only hour, minute and second are taken.
                DateTime endTimeDataDefinetion = (DateTime)this.mskEndTimeForNewData.ValidateText();
                // Start and end dates are picked separately, so an entry may end on a later day
                // than it starts.
                DateTime endTimeDataDate = this.dtpEndDateForNewData.Value.Value;
                // Combined the same way as the start.
                endTimeDataDate = new DateTime(endTimeDataDate.Year, endTimeDataDate.Month, endTimeDataDate.Day, endTimeDataDefinetion.Hour,
                                               endTimeDataDefinetion.Minute, endTimeDataDefinetion.Second);
                // 日付チェック
                if (!DailyReportRegister.Check.Check.CheckStartDateANDEndDate(startTime, endTimeDataDate))
                {
                    this.mskStartTimeForNewData.Focus();
                    return;
                }

                // 日跨ぎチェック
                if (!DailyReportRegister.Check.Check.CheckTwentyFourDate(startTime, endTimeDataDate))
                {
                    this.mskStartTimeForNewData.Focus();
                    return;
                }

                // 新規データ用作業時間チェック
                List<日報データテーブルTableDataSetType> dataSetDatas = new List<日報データテーブルTableDataSetType>();
                // Reads rows from the grid into dataSetDatas through dgvControl; the same list is
                // passed to both overlap checks.
                this.dgvControl.GetDatas(ref dataSetDatas);

                // The new start and end are checked against the grid's rows and the delete buffer.
                if (!DailyReportRegister.Check.Check.checkDataForControl(startTime, endTimeDataDate, this.dgvControl.DeleteBuffer, dataSetDatas))
                {
                    // 入力済みデータに作業時間重複する場合
                    string message = "入力済みデータに時間の重複するデータが存在しています。\n\r時間を変更してください。";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.mskStartTimeForNewData.Focus();
                    return;
                }

                // データベースチェック
                if (!DailyReportRegister.Check.Check.checkDateForDB2(dataSetDatas, this.dgvControl.DeleteBuffer, Convert.ToInt32(this.drpName.SelectedItem.Id), null, startTime, endTimeDataDate))
                {
                    // データベースに作業時間重複する場合
                    string message = "データベースに時間の重複するデータが存在しています。\n\r時間を変更してください。";
                    // The database check passes the selected staff ID and null for the record ID.
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.mskStartTimeForNewData.Focus();
                    return;
                }

                #endregion

                #region 入力値をデータグリッドビュー用のテンプレートにセットして行追加
                // Same layout as the rows built in SetDataGridViewData, indexed by the StaticClass
                // constants.
                object[] tmpTemplate = new object[StaticClass.COLS_MAX];

                // 工程ID
                if ((this.drpProduction.SelectedItem != null) && (!string.IsNullOrEmpty(this.drpProduction.SelectedItem.Id)))
                {
                    // Each ID goes in as an int when its combo has a selection with a non-empty
                    // Id, and as null otherwise.
                    tmpTemplate[StaticClass.IDX_工程ID] = int.Parse(this.drpProduction.SelectedItem.Id);
                }
                else
                {
                    // A missing production selection leaves a null cell.
                    tmpTemplate[StaticClass.IDX_工程ID] = null;
                }

                // 作業ID
                if ((this.drpWork.SelectedItem != null) && (!string.IsNullOrEmpty(this.drpWork.SelectedItem.Id)))
                {
                    tmpTemplate[StaticClass.IDX_作業ID] = int.Parse(this.drpWork.SelectedItem.Id);
                }
                else
                {
                    tmpTemplate[StaticClass.IDX_作業ID] = null;
                }

                // 作業詳細ID
                if ((this.drpWorkDetail.SelectedItem != null) && (!string.IsNullOrEmpty(this.drpWorkDetail.SelectedItem.Id)))
                {
                    // Work detail is optional; with no selection the cell is null.
                    tmpTemplate[StaticClass.IDX_作業詳細ID] = int.Parse(this.drpWorkDetail.SelectedItem.Id);
                }
                else
                {
                    tmpTemplate[StaticClass.IDX_作業詳細ID] = null;
                }

                // 作業指示書No
                tmpTemplate[StaticClass.IDX_作業指示書No] = this.drpWorkIndicationNo.Text;

                // 訪問ランク
                if ((this.drpVisitRank.SelectedItem != null) && (!string.IsNullOrEmpty(this.drpVisitRank.SelectedItem.Id)))
                {
                    // The rank is stored as an int, like the int that SetDataGridViewData stores
                    // for loaded records.
                    tmpTemplate[StaticClass.IDX_訪問ランクID] = int.Parse(this.drpVisitRank.SelectedItem.Id);
                }
                else
                {
                    tmpTemplate[StaticClass.IDX_訪問ランクID] = null;
                }

                // 開始日時（関数格納
                tmpTemplate[StaticClass.IDX_開始時刻] = string.Format(DailyReportRegistForm.DATETIME_FORMAT, startTime.Year,
                                                                                     startTime.Month,
                                                                                     startTime.Day,
                                                                                     startTime.Hour,
                                                                                     startTime.Minute);

                // 終了日時（関数格納
                tmpTemplate[StaticClass.IDX_終了時刻] = string.Format(DailyReportRegistForm.DATETIME_FORMAT, endTimeDataDate.Year,
                                                                                      endTimeDataDate.Month,
                                                                                      endTimeDataDate.Day,
                                                                                      endTimeDataDate.Hour,
                                                                                      endTimeDataDate.Minute);

                // 工数ID（NULL格納）
                tmpTemplate[StaticClass.IDX_工数ID] = null;
                #endregion

                // Selectプロパティをすべてfalse
                this.dgvControl.Selecteds(false);

                // 新規データ追加
                this.dgvControl.Add(tmpTemplate, false);

                // Register is enabled even when the grid had no pickup loaded, because this
                // inserted row needs saving.
                this.btnRegist.Enabled = true;
            }
            catch (Exception ex)
            {
                // Shows both the throw messages from the required-field checks above and any
                // unexpected errors.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ユーザ情報のセット
        /// </summary>
        /// <param name="Datas">セットする対象のリスト</param>
        /// <returns>ユーザ情報をセットしたリスト</returns>
        private List<日報データテーブルTableDataSetType> SetUserData(List<日報データテーブルTableDataSetType> Datas)
        {
            // Stamps each item in place with the selected staff ID, the login user as 最終更新者 and
            // the current time, then returns the same list.
            try
            {
                // Every item in the list gets the same three values.
                foreach (日報データテーブルTableDataSetType item in Datas)
                {
                    // Parsing the combo's Id throws when nothing is selected; the exception goes
                    // to the caller's catch.
                    item.社員ID = int.Parse(this.drpName.SelectedItem.Id);
                    item.最終更新者 = LoginUserData.getID();
                    // Stamped with the local clock at the time of the call.
                    item.最終更新日時 = DateTime.Now;
                }
                return Datas;
            }
            catch (Exception ex)
            {
                // Passes the exception on to btnRegist_Click, whose catch reports it.
                throw ex;
            }
        }

        /// <summary>
        /// 「登録」ボタンを押された処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベントステータス</param>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            // Defaults to No, like the other prompts.
            string message = "日報データを登録しますか？";
            DialogResult result = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);

            if (result == DialogResult.No)
            {
                return;
            }

            // Restored in the finally block, whatever path the method takes.
            Cursor currentCursor = Cursor.Current;
            try
            {
                this.ClearForTxt_Err();
                // The error box is cleared first, so only messages from this run can appear in it.
                Cursor.Current = Cursors.WaitCursor;

                // 選択している行の選択を解除
                foreach (DataGridViewRow dgvr in this.gridDatas.SelectedRows)
                {
                    // Selection is cleared so the row colours set below are visible.
                    dgvr.Selected = false;
                }

                #region 削除済み行の背景色をもとに戻す
                // Rows whose delete flag reads 1 keep their marking colour; all others get their
                // default colour back. Convert.ToInt32 turns a null flag into 0 and "1" into 1.
                foreach (DataGridViewRow dgvr in this.gridDatas.Rows)
                {
                    // 削除された行かどうかはフラグで判断している
                    if (Convert.ToInt32(dgvr.Cells[StaticClass.IDX_削除フラグ].Value) == 1)
                    {
                        // 削除行だった場合
                    }
                    else
                        dgvr.DefaultCellStyle.BackColor = Color.Empty;
                }
                #endregion

                // データグリッドビューの書き替えのあった行Get
                List<日報データテーブルTableDataSetType> datas = new List<日報データテーブルTableDataSetType>();
                // Reads the grid rows into datas for the checks that follow.
                this.dgvControl.GetAllDatas(ref datas);

                // The stamped staff ID is needed by the checks that take datas.
                datas = this.SetUserData(datas);

                // Runs the wrapper's own row check before the count test below.
                this.dgvControl.CheckDatas();

                // 行が存在しない場合、中止
                if ((datas.Count == 0) && (this.dgvControl.DeleteBuffer.Count == 0))
                {
                    // With no rows and nothing deleted there is nothing to save, and the method
                    // returns without a message.
                    return;
                }

                DailyReportRegister.Check.Check.DATA_CHECK_ENUM checkResult;
                // Two values are errors, a missing end or a missing start, and any other value
                // lets the run go on.
                checkResult = DailyReportRegister.Check.Check.checkDatasForDateAsNull(this.dgvControl.DeleteBuffer, datas, this.gridDatas);
                // Both missing-time errors stop the save before any database work.
                if (checkResult == DailyReportRegister.Check.Check.DATA_CHECK_ENUM.END_DATE_ERROE)
                {
                    // 終了時刻が未入力の場合
                    message = "終了時刻が入力されていません。\r\n終了時刻を入力してください";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (checkResult == DailyReportRegister.Check.Check.DATA_CHECK_ENUM.START_DATE_ERROE)
                {
                    // 開始時刻が未入力の場合
                    message = "開始時刻が入力されていません。\r\n開始時刻を入力してください";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                // データベースとデータがShare、ｍｉｓｓ　チェック
                checkResult = DailyReportRegister.Check.Check.checkOrderShareMiss(this.dgvControl.DeleteBuffer, datas, this.gridDatas);
                // Reuses the same two enum values; both lead to the same share/miss message.
                if (checkResult == DailyReportRegister.Check.Check.DATA_CHECK_ENUM.END_DATE_ERROE)
                {
                    message = "日報データ内にshare若しくはmissのデータが含まれている為、登録を完了できません。";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (checkResult == DailyReportRegister.Check.Check.DATA_CHECK_ENUM.START_DATE_ERROE)
                {
                    message = "日報データ内にshare若しくはmissのデータが含まれている為、登録を完了できません。";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                #region 入力値検査（存在してない時刻があるかどうかのチェック）
                // Filled by the check with text describing the failing rows; empty when nothing
                // fails.
                string dataString = string.Empty;
                // 基準時刻チェック
                if (!DailyReportRegister.Check.Check.CheckDataForMissingDate(Convert.ToInt32(this.drpName.SelectedItem.Id), datas, this.systemData, this.dgvControl.DeleteBuffer, this.gridDatas, ref dataString))
                {
                    // The same details are shown in the message box and left in the error box.
                    message = string.Format("以下のデータを確認してください。\r\n\r\n{0}", dataString);
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // The error box is hidden in the designer and becomes visible here until
                    // ClearForTxt_Err runs again.
                    txt_Err.Visible = true;
                    txt_Err.BackColor = this.txt_Err.BackColor;
                    txt_Err.Text = dataString;

                    return;
                }

                // Checks the times in datas against the delete buffer and the grid's rows.
                if (!DailyReportRegister.Check.Check.CheckDataForDates(datas, this.dgvControl.DeleteBuffer, this.gridDatas))
                {
                    message = "既に登録されている作業時間が含まれています。\r\n作業時間を修正してください";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The last check before saving: overlaps with database records for the selected
                // staff member.
                if (!DailyReportRegister.Check.Check.checkDatesForDB(this.dgvControl.DeleteBuffer, Convert.ToInt32(this.drpName.SelectedItem.Id), datas, this.gridDatas))
                {
                    // データベースに作業時間重複する場合
                    message = "データベースに時間の重複するデータが存在しています。\n\r時間を変更してください。";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The focus goes to the new-entry start time box even though the conflict is
                    // in the grid rows.
                    this.mskStartTimeForNewData.Focus();
                    return;
                }

                #endregion

                // 全書き替え行取得
                this.dgvControl.GetDatas(ref datas);

                // datas was refilled by GetDatas just above, so the staff, updater and time stamps
                // are applied again to what it now holds.
                datas = this.SetUserData(datas);
                // Passes the rows, the login user ID and staff ID as strings, the delete buffer,
                // the next-day flags from the grid and the system information record. When this
                // returns false, the grid and the buffer are left as they are, and no message
                // comes from here.
                bool addResult = ActionEntry.Entry(datas, LoginUserData.getID().ToString(), this.drpName.SelectedItem.Id,
                                                             this.dgvControl.DeleteBuffer, this.dgvControl.GetIsNextDates(), this.systemData);

                if (addResult == true)
                {
                    // The save succeeded, so leftover check messages are cleared.
                    this.ClearForTxt_Err();

                    // The delete buffer is handled before the rows are cleared.
                    this.dgvControl.FormatDeleteBuffer();
                    // The grid is rebuilt from datas, the list just sent to Entry, rather than
                    // from a new database query.
                    this.dgvControl.DeleteRowAll();

                    // Job names are attached to the numbers in datas before the rows are rebuilt.
                    datas = this.AppendJobNames(datas);

                    // データテーブル操作
                    this.SetDataGridViewData(datas);

                    // 日報アップロード画面の一番上の行を未選択状態に
                    foreach (DataGridViewRow dgvr in this.gridDatas.SelectedRows)
                    {
                        // Adding rows selects one, as after a pickup, so the selection is cleared.
                        dgvr.Selected = false;
                    }

                    // Shown only on the success path.
                    message = "データ登録が完了しました";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restores the saved cursor on every path, including errors from Entry.
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// 「終了」ボタンを押された処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベントステータス</param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Close goes through DailyReportRegistForm_FormClosing, so the user is still asked to
            // confirm.
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 複合フィルタイベント処理
        /// <summary>
        /// 工程ドロップダウンリストの選択が変わった処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベントステータス</param>
        private void drpProduction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears everything below the production in the chain: rebuilds the work list and
            // empties work detail, work order and visit rank.
            try
            {
                // An entry with an empty Id makes the handler return and leaves the dependent
                // lists untouched. A null SelectedItem throws and is reported by the catch.
                if (String.IsNullOrEmpty(this.drpProduction.SelectedItem.Id))
                {
                    return;
                }

                // The parsed production ID selects which works are listed.
                int id = int.Parse(this.drpProduction.SelectedItem.Id);

                // 作業ドロップダウンリスト初期化
                List<作業マスターTableDataSetType> list = null;
                // Works are loaded for the chosen production.
                list = WorkInfo.GetDatasBy(id);
                this.drpWork.Create(list.ToArray(), true);
                // No work is preselected, so the user has to choose one before work detail is
                // filled.
                this.drpWork.ItemSelect(null);

                // 作業詳細ドロップダウンリスト初期化
                this.drpWorkDetail.Clear();
                // Work detail stays empty until drpWork_SelectedIndexChanged fills it.
                this.drpWorkDetail.ItemSelect(null);

                #region 作業指示書/訪問ランクドロップダウンリストを初期化
                // Disabled again, because the new production has no work chosen yet.
                this.drpWorkIndicationNo.Enabled = false;
                this.drpWorkIndicationNo.Clear();
                this.drpWorkIndicationNo.ItemSelect(null);
                // The text is cleared separately, since this combo accepts typed input.
                this.drpWorkIndicationNo.Text = string.Empty;

                // Visit rank goes back to its disabled, empty state.
                this.drpVisitRank.Enabled = false;
                this.drpVisitRank.Clear();
                this.drpVisitRank.ItemSelect(null);
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 作業ドロップダウンリストの選択が変わった処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベントステータス</param>
        private void drpWork_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds work detail for the production and work pair, and uses the judgment
            // division to decide whether work order or visit rank is offered.
            try
            {
                // If either Id is empty, the work order and visit rank lists are emptied but their
                // Enabled state is left unchanged.
                if ((string.IsNullOrEmpty(this.drpProduction.SelectedItem.Id)) ||
                    (string.IsNullOrEmpty(this.drpWork.SelectedItem.Id)))
                {
                    #region 作業指示書/訪問ランクドロップダウンリストの初期化
                    this.drpWorkIndicationNo.Clear();
                    this.drpWorkIndicationNo.ItemSelect(null);
                    this.drpWorkIndicationNo.Text = string.Empty;

                    this.drpVisitRank.Clear();
                    this.drpVisitRank.ItemSelect(null);
                    #endregion
                    // Nothing below the missing selection can be loaded, so the handler stops
                    // here.
                    return;
                }

                // 工程ID
                int ProductionID = int.Parse(this.drpProduction.SelectedItem.Id);
                // 作業ID
                int WorkID = int.Parse(this.drpWork.SelectedItem.Id);

                List<作業詳細マスターTableDataSetType> datas = null;
                // 作業詳細ドロップダウンリスト初期化
                datas = WorkDetailInfo.GetDatasBy(ProductionID, WorkID);
                // Work detail is built from both IDs, so changing either one replaces the list.
                this.drpWorkDetail.Create(datas.ToArray(), true);
                // No detail is preselected; the detail is optional on insert.
                this.drpWorkDetail.ItemSelect(null);

          
                // The same division btnInsertNewData_Click uses to decide which field is required.
                string judgmentDivision = DailyReportRegister.Check.Check.GetJudgmentDivision(ProductionID, WorkID);

                //非表示
                if ("0".Equals(judgmentDivision))
                {
                    // Division "0": neither field applies, so both are disabled and emptied.
                    this.drpWorkIndicationNo.Enabled = false;
                    this.drpWorkIndicationNo.Clear();
                    this.drpWorkIndicationNo.ItemSelect(null);

                    // Emptied and disabled together with the work order list.
                    this.drpVisitRank.Enabled = false;
                    this.drpVisitRank.Clear();
                    this.drpVisitRank.ItemSelect(null);
                }
                // 作業指示書は必須
                else if ("1".Equals(judgmentDivision))
                {
                    // Division "1": only the work order number is enabled.
                    this.drpWorkIndicationNo.Enabled = true;
                    this.drpWorkIndicationNo.Clear();
                    // Items are added straight to Items instead of through Create, so their
                    // ToString text is what drpWorkIndicationNo_Validating compares against.
                    var items = DailyReportRegister.Data.GetDataCells.GetWorkIndicationNoDataForList();
                    this.drpWorkIndicationNo.Items.AddRange(items.ToArray());

                    // Only one of the two fields is enabled at a time.
                    this.drpVisitRank.Enabled = false;
                    this.drpVisitRank.Clear();
                    this.drpVisitRank.ItemSelect(null);
                }
                //訪問ランクは必須
                else if ("2".Equals(judgmentDivision))
                {
                    // Division "2": the work order is disabled and emptied, and visit rank is
                    // enabled.
                    this.drpWorkIndicationNo.Enabled = false;
                    this.drpWorkIndicationNo.Clear();
                    this.drpWorkIndicationNo.ItemSelect(null);

                    this.drpVisitRank.Enabled = true;
                    List<訪問ランクマスターTableDataSetType> dataList = null;
                    dataList = VisitRankInfo.GetDatas();
                    // Visit rank is built from the full rank list; it does not depend on
                    // production or work.
                    this.drpVisitRank.Create(dataList.ToArray(), true);
                    this.drpVisitRank.ItemSelect(null);
                }

                // Appended after all three branches, so the list is never empty here, and an empty
                // typed value matches this item in drpWorkIndicationNo_Validating.
                this.drpWorkIndicationNo.Items.Add(String.Empty);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 簡易機能
        /// <summary>
        /// サンプルデータを挿入
        /// ボタン処理イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベントステータス</param>
        private void btn_sample_Click(object sender, EventArgs e)
        {
            // Setting SelectedIndex fires SelectedIndexChanged, so the production change rebuilds
            // drpWork before its index is set on the next line.
            this.drpProduction.SelectedIndex = 0;
            // Index 0 needs at least one work for the first production, or the setter throws.
            this.drpWork.SelectedIndex = 0;
            // Fills both masked time boxes with a fixed one-hour span.
            this.mskStartTimeForNewData.Text = "20:00";
            this.mskEndTimeForNewData.Text = "21:00";
        }

        /// <summary>
        /// クリア処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント情報</param>
        private void btn_Clear_Click(object sender, EventArgs e)
        {
            // Empties the grid after confirmation and disables Register; the database is not
            // touched.
            try
            {
                string message = "日報データをクリアしますか？";
                DialogResult result = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);

                // No leaves the grid as it was.
                if (result == DialogResult.Yes)
                {
                    this.ClearForTxt_Err();
                    // Row removal goes through dgvControl, like the other grid changes.
                    this.dgvControl.DeleteRowAll();

                    // With an empty grid there is nothing to register until a pickup or an insert.
                    this.btnRegist.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// エラーテキストボックスのクリア
        /// </summary>
        private void ClearForTxt_Err()
        {
            try
            {
                // Hides and empties the box that btnRegist_Click fills with the rows that failed
                // its check.
                txt_Err.Visible = false;
                txt_Err.Text = string.Empty;
            }
            catch (Exception e)
            {
                // Failures are shown, not passed on, so callers continue even when this fails.
                MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// データグリッドビューの行が削除された時の処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント情報</param>
        private void gridDatas_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // UserDeletingRow is raised before the row leaves the grid. The handler never cancels
            // the deletion and only disables Register when RowCount reads 0.
            try
            {
                // Attached in InitializeComponent to gridDatas only, so sender is always that
                // grid.
                DataGridView dgv = (DataGridView)sender;
                if (dgv.RowCount == 0)
                {
                    // Turns Register off when the grid reports no rows at this point.
                    this.btnRegist.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
