namespace DailyReportRegister
{
    partial class DailyReportRegistForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DailyReportRegistForm));
            this.dgvRowsHeaderMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.分割ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grpAll = new CommonControlsLib.Controls.CustomGroupBox();
            this.txt_Err = new System.Windows.Forms.TextBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.grpView = new CommonControlsLib.Controls.CustomGroupBox();
            this.gridDatas = new CommonControlsLib.Controls.CustomDataGridView();
            this.colProduction = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colWork = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colWorkDetail = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colWorkIndicationNo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colVisitRank = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colStartDateTime = new CommonProcessLib.CustomControl.DataGridViewMaskedTextBox.DataGridViewMaskedTextBoxColumn();
            this.colEndDateTime = new CommonProcessLib.CustomControl.DataGridViewMaskedTextBox.DataGridViewMaskedTextBoxColumn();
            this.工数ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Delete = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.NextDayFlag = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnRegist = new System.Windows.Forms.Button();
            this.grpNewData = new CommonControlsLib.Controls.CustomGroupBox();
            this.btnInsertNewData = new System.Windows.Forms.Button();
            this.drpVisitRank = new CommonControlsLib.Controls.CustomComboBox();
            this.lblVisitRank = new CommonControlsLib.Controls.CustomLabel();
            this.drpWorkIndicationNo = new CommonControlsLib.Controls.CustomComboBox();
            this.lblWorkIndicationNo = new CommonControlsLib.Controls.CustomLabel();
            this.drpWorkDetail = new CommonControlsLib.Controls.CustomComboBox();
            this.lblWorkDetail = new CommonControlsLib.Controls.CustomLabel();
            this.drpWork = new CommonControlsLib.Controls.CustomComboBox();
            this.lblWork = new CommonControlsLib.Controls.CustomLabel();
            this.grpEndDateTimeForNewData = new CommonControlsLib.Controls.CustomGroupBox();
            this.mskEndTimeForNewData = new CommonControlsLib.Controls.CustomMaskedTextBox();
            this.lblEndTimeForNewData = new CommonControlsLib.Controls.CustomLabel();
            this.dtpEndDateForNewData = new CommonControlsLib.Controls.CustomDateTimePicker();
            this.lblEndDateForNewData = new CommonControlsLib.Controls.CustomLabel();
            this.grpStartDateTimeForNewData = new CommonControlsLib.Controls.CustomGroupBox();
            this.mskStartTimeForNewData = new CommonControlsLib.Controls.CustomMaskedTextBox();
            this.lblStartTimeForNewData = new CommonControlsLib.Controls.CustomLabel();
            this.dtpStartDateForNewData = new CommonControlsLib.Controls.CustomDateTimePicker();
            this.lblStartDateForNewData = new CommonControlsLib.Controls.CustomLabel();
            this.drpProduction = new CommonControlsLib.Controls.CustomComboBox();
            this.lblProduction = new CommonControlsLib.Controls.CustomLabel();
            this.grpPickupDatas = new CommonControlsLib.Controls.CustomGroupBox();
            this.btnPickupDatas = new System.Windows.Forms.Button();
            this.lblRangeForPickup = new CommonControlsLib.Controls.CustomLabel();
            this.drpName = new CommonControlsLib.Controls.CustomComboBox();
            this.dtpEndDateForPickup = new CommonControlsLib.Controls.CustomDateTimePicker();
            this.dtpStartDateForPickup = new CommonControlsLib.Controls.CustomDateTimePicker();
            this.lblEndDateForPickup = new CommonControlsLib.Controls.CustomLabel();
            this.lblStartDateForPickup = new CommonControlsLib.Controls.CustomLabel();
            this.lblName = new CommonControlsLib.Controls.CustomLabel();
            this.dataGridViewMaskedTextBoxColumn1 = new CommonProcessLib.CustomControl.DataGridViewMaskedTextBox.DataGridViewMaskedTextBoxColumn();
            this.dataGridViewMaskedTextBoxColumn2 = new CommonProcessLib.CustomControl.DataGridViewMaskedTextBox.DataGridViewMaskedTextBoxColumn();
            this.LblTitle = new System.Windows.Forms.Label();
            this.dgvRowsHeaderMenu.SuspendLayout();
            this.grpAll.SuspendLayout();
            this.grpView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatas)).BeginInit();
            this.grpNewData.SuspendLayout();
            this.grpEndDateTimeForNewData.SuspendLayout();
            this.grpStartDateTimeForNewData.SuspendLayout();
            this.grpPickupDatas.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvRowsHeaderMenu
            // 
            this.dgvRowsHeaderMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Copy,
            this.tsmi_Paste,
            this.tsmi_Delete,
            this.分割ToolStripMenuItem});
            this.dgvRowsHeaderMenu.Name = "dgvRowsHeaderMenu";
            this.dgvRowsHeaderMenu.Size = new System.Drawing.Size(125, 92);
            // 
            // tsmi_Copy
            // 
            this.tsmi_Copy.Name = "tsmi_Copy";
            this.tsmi_Copy.Size = new System.Drawing.Size(124, 22);
            this.tsmi_Copy.Text = "コピー";
            // 
            // tsmi_Paste
            // 
            this.tsmi_Paste.Name = "tsmi_Paste";
            this.tsmi_Paste.Size = new System.Drawing.Size(124, 22);
            this.tsmi_Paste.Text = "ペースト";
            // 
            // tsmi_Delete
            // 
            this.tsmi_Delete.Name = "tsmi_Delete";
            this.tsmi_Delete.Size = new System.Drawing.Size(124, 22);
            this.tsmi_Delete.Text = "削除";
            // 
            // 分割ToolStripMenuItem
            // 
            this.分割ToolStripMenuItem.Name = "分割ToolStripMenuItem";
            this.分割ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.分割ToolStripMenuItem.Text = "分割";
            // 
            // grpAll
            // 
            this.grpAll.Controls.Add(this.txt_Err);
            this.grpAll.Controls.Add(this.btnClear);
            this.grpAll.Controls.Add(this.grpView);
            this.grpAll.Controls.Add(this.btnExit);
            this.grpAll.Controls.Add(this.btnRegist);
            this.grpAll.Controls.Add(this.grpNewData);
            this.grpAll.Controls.Add(this.grpPickupDatas);
            this.grpAll.Location = new System.Drawing.Point(2, 46);
            this.grpAll.Name = "grpAll";
            this.grpAll.Size = new System.Drawing.Size(1014, 670);
            this.grpAll.TabIndex = 0;
            this.grpAll.TabStop = false;
            // 
            // txt_Err
            // 
            this.txt_Err.ForeColor = System.Drawing.Color.Red;
            this.txt_Err.Location = new System.Drawing.Point(12, 614);
            this.txt_Err.Multiline = true;
            this.txt_Err.Name = "txt_Err";
            this.txt_Err.ReadOnly = true;
            this.txt_Err.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_Err.Size = new System.Drawing.Size(699, 42);
            this.txt_Err.TabIndex = 6;
            this.txt_Err.TabStop = false;
            this.txt_Err.Visible = false;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(729, 623);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(85, 31);
            this.btnClear.TabIndex = 3;
            this.btnClear.Text = "クリア";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btn_Clear_Click);
            // 
            // grpView
            // 
            this.grpView.Controls.Add(this.gridDatas);
            this.grpView.Location = new System.Drawing.Point(12, 186);
            this.grpView.Name = "grpView";
            this.grpView.Size = new System.Drawing.Size(998, 420);
            this.grpView.TabIndex = 2;
            this.grpView.TabStop = false;
            this.grpView.Text = "日報データ";
            // 
            // gridDatas
            // 
            this.gridDatas.AllowUserToAddRows = false;
            this.gridDatas.AllowUserToResizeRows = false;
            this.gridDatas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridDatas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDatas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colProduction,
            this.colWork,
            this.colWorkDetail,
            this.colWorkIndicationNo,
            this.colVisitRank,
            this.colStartDateTime,
            this.colEndDateTime,
            this.工数ID,
            this.Delete,
            this.NextDayFlag});
            this.gridDatas.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridDatas.Location = new System.Drawing.Point(7, 18);
            this.gridDatas.Name = "gridDatas";
            this.gridDatas.RowHeadersWidth = 30;
            this.gridDatas.RowTemplate.Height = 21;
            this.gridDatas.Size = new System.Drawing.Size(983, 396);
            this.gridDatas.TabIndex = 0;
            this.gridDatas.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.gridDatas_UserDeletingRow);
            // 
            // colProduction
            // 
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.colProduction.DefaultCellStyle = dataGridViewCellStyle1;
            this.colProduction.FillWeight = 95F;
            this.colProduction.HeaderText = "工程";
            this.colProduction.Name = "colProduction";
            // 
            // colWork
            // 
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.colWork.DefaultCellStyle = dataGridViewCellStyle2;
            this.colWork.FillWeight = 95F;
            this.colWork.HeaderText = "作業";
            this.colWork.Name = "colWork";
            // 
            // colWorkDetail
            // 
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.colWorkDetail.DefaultCellStyle = dataGridViewCellStyle3;
            this.colWorkDetail.FillWeight = 95F;
            this.colWorkDetail.HeaderText = "作業詳細";
            this.colWorkDetail.Name = "colWorkDetail";
            // 
            // colWorkIndicationNo
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.colWorkIndicationNo.DefaultCellStyle = dataGridViewCellStyle4;
            this.colWorkIndicationNo.FillWeight = 165F;
            this.colWorkIndicationNo.HeaderText = "作業指示書No";
            this.colWorkIndicationNo.Name = "colWorkIndicationNo";
            // 
            // colVisitRank
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.colVisitRank.DefaultCellStyle = dataGridViewCellStyle5;
            this.colVisitRank.FillWeight = 60F;
            this.colVisitRank.HeaderText = "訪問ランク";
            this.colVisitRank.Name = "colVisitRank";
            // 
            // colStartDateTime
            // 
            dataGridViewCellStyle6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.colStartDateTime.DefaultCellStyle = dataGridViewCellStyle6;
            this.colStartDateTime.FillWeight = 80F;
            this.colStartDateTime.HeaderText = "開始時刻";
            this.colStartDateTime.Mask = "0000/00/00 00:00";
            this.colStartDateTime.Name = "colStartDateTime";
            this.colStartDateTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colEndDateTime
            // 
            dataGridViewCellStyle7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.colEndDateTime.DefaultCellStyle = dataGridViewCellStyle7;
            this.colEndDateTime.FillWeight = 80F;
            this.colEndDateTime.HeaderText = "終了時刻";
            this.colEndDateTime.Mask = "0000/00/00 00:00";
            this.colEndDateTime.Name = "colEndDateTime";
            this.colEndDateTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // 工数ID
            // 
            dataGridViewCellStyle8.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.工数ID.DefaultCellStyle = dataGridViewCellStyle8;
            this.工数ID.HeaderText = "工数ID";
            this.工数ID.Name = "工数ID";
            this.工数ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.工数ID.Visible = false;
            // 
            // Delete
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle9.NullValue = false;
            this.Delete.DefaultCellStyle = dataGridViewCellStyle9;
            this.Delete.FalseValue = "1";
            this.Delete.HeaderText = "Delete";
            this.Delete.Name = "Delete";
            this.Delete.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Delete.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Delete.TrueValue = "0";
            this.Delete.Visible = false;
            // 
            // NextDayFlag
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle10.NullValue = false;
            this.NextDayFlag.DefaultCellStyle = dataGridViewCellStyle10;
            this.NextDayFlag.FalseValue = "false";
            this.NextDayFlag.HeaderText = "日跨ぎFlag";
            this.NextDayFlag.Name = "NextDayFlag";
            this.NextDayFlag.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.NextDayFlag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.NextDayFlag.TrueValue = "true";
            this.NextDayFlag.Visible = false;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(917, 623);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(85, 31);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "終了";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnRegist
            // 
            this.btnRegist.Enabled = false;
            this.btnRegist.Location = new System.Drawing.Point(823, 623);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(85, 31);
            this.btnRegist.TabIndex = 4;
            this.btnRegist.Text = "登録";
            this.btnRegist.UseVisualStyleBackColor = true;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // grpNewData
            // 
            this.grpNewData.Controls.Add(this.btnInsertNewData);
            this.grpNewData.Controls.Add(this.drpVisitRank);
            this.grpNewData.Controls.Add(this.lblVisitRank);
            this.grpNewData.Controls.Add(this.drpWorkIndicationNo);
            this.grpNewData.Controls.Add(this.lblWorkIndicationNo);
            this.grpNewData.Controls.Add(this.drpWorkDetail);
            this.grpNewData.Controls.Add(this.lblWorkDetail);
            this.grpNewData.Controls.Add(this.drpWork);
            this.grpNewData.Controls.Add(this.lblWork);
            this.grpNewData.Controls.Add(this.grpEndDateTimeForNewData);
            this.grpNewData.Controls.Add(this.grpStartDateTimeForNewData);
            this.grpNewData.Controls.Add(this.drpProduction);
            this.grpNewData.Controls.Add(this.lblProduction);
            this.grpNewData.Location = new System.Drawing.Point(279, 11);
            this.grpNewData.Name = "grpNewData";
            this.grpNewData.Size = new System.Drawing.Size(731, 171);
            this.grpNewData.TabIndex = 1;
            this.grpNewData.TabStop = false;
            this.grpNewData.Text = "新規追加";
            // 
            // btnInsertNewData
            // 
            this.btnInsertNewData.Location = new System.Drawing.Point(555, 124);
            this.btnInsertNewData.Name = "btnInsertNewData";
            this.btnInsertNewData.Size = new System.Drawing.Size(88, 23);
            this.btnInsertNewData.TabIndex = 12;
            this.btnInsertNewData.Text = "挿入";
            this.btnInsertNewData.UseVisualStyleBackColor = true;
            this.btnInsertNewData.Click += new System.EventHandler(this.btnInsertNewData_Click);
            // 
            // drpVisitRank
            // 
            this.drpVisitRank.BackColor = System.Drawing.Color.White;
            this.drpVisitRank.CheckOfNotSelect = true;
            this.drpVisitRank.DisplayMember = "Name";
            this.drpVisitRank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpVisitRank.ForeColor = System.Drawing.Color.Black;
            this.drpVisitRank.FormattingEnabled = true;
            this.drpVisitRank.IdField = "訪問ランクID";
            this.drpVisitRank.Location = new System.Drawing.Point(442, 127);
            this.drpVisitRank.MaxLength = 2;
            this.drpVisitRank.Name = "drpVisitRank";
            this.drpVisitRank.NameField = "訪問ランク名";
            this.drpVisitRank.Role = "作業指示書No";
            this.drpVisitRank.SelectedItem = null;
            this.drpVisitRank.Size = new System.Drawing.Size(77, 20);
            this.drpVisitRank.TabIndex = 9;
            this.drpVisitRank.ValueMember = "Id";
            // 
            // lblVisitRank
            // 
            this.lblVisitRank.ClearTextWithCleared = false;
            this.lblVisitRank.Emphasis = false;
            this.lblVisitRank.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblVisitRank.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblVisitRank.Location = new System.Drawing.Point(442, 106);
            this.lblVisitRank.Name = "lblVisitRank";
            this.lblVisitRank.NormalForeColor = System.Drawing.Color.Black;
            this.lblVisitRank.Size = new System.Drawing.Size(77, 18);
            this.lblVisitRank.TabIndex = 8;
            this.lblVisitRank.Text = "訪問ランク";
            this.lblVisitRank.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // drpWorkIndicationNo
            // 
            this.drpWorkIndicationNo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.drpWorkIndicationNo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.drpWorkIndicationNo.BackColor = System.Drawing.Color.White;
            this.drpWorkIndicationNo.CheckOfNotSelect = true;
            this.drpWorkIndicationNo.DisplayMember = "Name";
            this.drpWorkIndicationNo.ForeColor = System.Drawing.Color.Black;
            this.drpWorkIndicationNo.FormattingEnabled = true;
            this.drpWorkIndicationNo.IdField = "";
            this.drpWorkIndicationNo.Location = new System.Drawing.Point(440, 82);
            this.drpWorkIndicationNo.Name = "drpWorkIndicationNo";
            this.drpWorkIndicationNo.NameField = "";
            this.drpWorkIndicationNo.Role = "作業指示書No";
            this.drpWorkIndicationNo.SelectedItem = null;
            this.drpWorkIndicationNo.Size = new System.Drawing.Size(203, 20);
            this.drpWorkIndicationNo.TabIndex = 7;
            this.drpWorkIndicationNo.ValueMember = "Id";
            this.drpWorkIndicationNo.Validating += new System.ComponentModel.CancelEventHandler(this.drpWorkIndicationNo_Validating);
            // 
            // lblWorkIndicationNo
            // 
            this.lblWorkIndicationNo.ClearTextWithCleared = false;
            this.lblWorkIndicationNo.Emphasis = false;
            this.lblWorkIndicationNo.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblWorkIndicationNo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWorkIndicationNo.Location = new System.Drawing.Point(440, 61);
            this.lblWorkIndicationNo.Name = "lblWorkIndicationNo";
            this.lblWorkIndicationNo.NormalForeColor = System.Drawing.Color.Black;
            this.lblWorkIndicationNo.Size = new System.Drawing.Size(77, 18);
            this.lblWorkIndicationNo.TabIndex = 6;
            this.lblWorkIndicationNo.Text = "作業指示書No";
            this.lblWorkIndicationNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // drpWorkDetail
            // 
            this.drpWorkDetail.BackColor = System.Drawing.Color.White;
            this.drpWorkDetail.CheckOfNotSelect = true;
            this.drpWorkDetail.DisplayMember = "Name";
            this.drpWorkDetail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpWorkDetail.ForeColor = System.Drawing.Color.Black;
            this.drpWorkDetail.FormattingEnabled = true;
            this.drpWorkDetail.IdField = "作業詳細ID";
            this.drpWorkDetail.Location = new System.Drawing.Point(440, 38);
            this.drpWorkDetail.Name = "drpWorkDetail";
            this.drpWorkDetail.NameField = "作業詳細名";
            this.drpWorkDetail.Role = "作業詳細";
            this.drpWorkDetail.SelectedItem = null;
            this.drpWorkDetail.Size = new System.Drawing.Size(203, 20);
            this.drpWorkDetail.TabIndex = 5;
            this.drpWorkDetail.ValueMember = "Id";
            // 
            // lblWorkDetail
            // 
            this.lblWorkDetail.ClearTextWithCleared = false;
            this.lblWorkDetail.Emphasis = false;
            this.lblWorkDetail.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblWorkDetail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWorkDetail.Location = new System.Drawing.Point(440, 17);
            this.lblWorkDetail.Name = "lblWorkDetail";
            this.lblWorkDetail.NormalForeColor = System.Drawing.Color.Black;
            this.lblWorkDetail.Size = new System.Drawing.Size(77, 18);
            this.lblWorkDetail.TabIndex = 4;
            this.lblWorkDetail.Text = "作業詳細";
            this.lblWorkDetail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // drpWork
            // 
            this.drpWork.BackColor = System.Drawing.Color.White;
            this.drpWork.CheckOfNotSelect = true;
            this.drpWork.DisplayMember = "Name";
            this.drpWork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpWork.ForeColor = System.Drawing.Color.Black;
            this.drpWork.FormattingEnabled = true;
            this.drpWork.IdField = "作業ID";
            this.drpWork.Location = new System.Drawing.Point(228, 38);
            this.drpWork.Name = "drpWork";
            this.drpWork.NameField = "作業名";
            this.drpWork.Role = "作業";
            this.drpWork.SelectedItem = null;
            this.drpWork.Size = new System.Drawing.Size(203, 20);
            this.drpWork.TabIndex = 3;
            this.drpWork.ValueMember = "Id";
            this.drpWork.SelectedIndexChanged += new System.EventHandler(this.drpWork_SelectedIndexChanged);
            // 
            // lblWork
            // 
            this.lblWork.ClearTextWithCleared = false;
            this.lblWork.Emphasis = false;
            this.lblWork.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblWork.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWork.Location = new System.Drawing.Point(228, 17);
            this.lblWork.Name = "lblWork";
            this.lblWork.NormalForeColor = System.Drawing.Color.Black;
            this.lblWork.Size = new System.Drawing.Size(77, 18);
            this.lblWork.TabIndex = 2;
            this.lblWork.Text = "作業";
            this.lblWork.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpEndDateTimeForNewData
            // 
            this.grpEndDateTimeForNewData.Controls.Add(this.mskEndTimeForNewData);
            this.grpEndDateTimeForNewData.Controls.Add(this.lblEndTimeForNewData);
            this.grpEndDateTimeForNewData.Controls.Add(this.dtpEndDateForNewData);
            this.grpEndDateTimeForNewData.Controls.Add(this.lblEndDateForNewData);
            this.grpEndDateTimeForNewData.Location = new System.Drawing.Point(225, 89);
            this.grpEndDateTimeForNewData.Name = "grpEndDateTimeForNewData";
            this.grpEndDateTimeForNewData.Size = new System.Drawing.Size(181, 71);
            this.grpEndDateTimeForNewData.TabIndex = 11;
            this.grpEndDateTimeForNewData.TabStop = false;
            this.grpEndDateTimeForNewData.Text = "終了年月日";
            // 
            // mskEndTimeForNewData
            // 
            this.mskEndTimeForNewData.BackColor = System.Drawing.Color.White;
            this.mskEndTimeForNewData.ForeColor = System.Drawing.Color.Black;
            this.mskEndTimeForNewData.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.mskEndTimeForNewData.Location = new System.Drawing.Point(111, 39);
            this.mskEndTimeForNewData.Mask = "90:00";
            this.mskEndTimeForNewData.Name = "mskEndTimeForNewData";
            this.mskEndTimeForNewData.Size = new System.Drawing.Size(55, 19);
            this.mskEndTimeForNewData.TabIndex = 3;
            this.mskEndTimeForNewData.Text = "1212";
            this.mskEndTimeForNewData.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mskEndTimeForNewData.ValidatingType = typeof(System.DateTime);
            // 
            // lblEndTimeForNewData
            // 
            this.lblEndTimeForNewData.ClearTextWithCleared = false;
            this.lblEndTimeForNewData.Emphasis = false;
            this.lblEndTimeForNewData.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblEndTimeForNewData.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEndTimeForNewData.Location = new System.Drawing.Point(111, 21);
            this.lblEndTimeForNewData.Name = "lblEndTimeForNewData";
            this.lblEndTimeForNewData.NormalForeColor = System.Drawing.Color.Black;
            this.lblEndTimeForNewData.Size = new System.Drawing.Size(55, 12);
            this.lblEndTimeForNewData.TabIndex = 2;
            this.lblEndTimeForNewData.Text = "時分";
            this.lblEndTimeForNewData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtpEndDateForNewData
            // 
            this.dtpEndDateForNewData.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpEndDateForNewData.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtpEndDateForNewData.CalendarTitleBackColor = System.Drawing.Color.Blue;
            this.dtpEndDateForNewData.CalendarTitleForeColor = System.Drawing.Color.White;
            this.dtpEndDateForNewData.CalendarTrailingForeColor = System.Drawing.Color.Gray;
            this.dtpEndDateForNewData.CheckOfNotInput = true;
            this.dtpEndDateForNewData.CustomFormat = "";
            this.dtpEndDateForNewData.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDateForNewData.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dtpEndDateForNewData.Location = new System.Drawing.Point(14, 39);
            this.dtpEndDateForNewData.Name = "dtpEndDateForNewData";
            this.dtpEndDateForNewData.NullValueSupport = false;
            this.dtpEndDateForNewData.OriginalFormatForDate = default(CommonControlsLib.Controls.CustomDateTimePicker.OriginalFormatForDateValues);
            this.dtpEndDateForNewData.Role = "開始日";
            this.dtpEndDateForNewData.Size = new System.Drawing.Size(89, 19);
            this.dtpEndDateForNewData.TabIndex = 1;
            this.dtpEndDateForNewData.Value = new System.DateTime(2010, 8, 4, 21, 55, 34, 463);
            // 
            // lblEndDateForNewData
            // 
            this.lblEndDateForNewData.ClearTextWithCleared = false;
            this.lblEndDateForNewData.Emphasis = false;
            this.lblEndDateForNewData.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblEndDateForNewData.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEndDateForNewData.Location = new System.Drawing.Point(14, 21);
            this.lblEndDateForNewData.Name = "lblEndDateForNewData";
            this.lblEndDateForNewData.NormalForeColor = System.Drawing.Color.Black;
            this.lblEndDateForNewData.Size = new System.Drawing.Size(89, 12);
            this.lblEndDateForNewData.TabIndex = 0;
            this.lblEndDateForNewData.Text = "年月日";
            this.lblEndDateForNewData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpStartDateTimeForNewData
            // 
            this.grpStartDateTimeForNewData.Controls.Add(this.mskStartTimeForNewData);
            this.grpStartDateTimeForNewData.Controls.Add(this.lblStartTimeForNewData);
            this.grpStartDateTimeForNewData.Controls.Add(this.dtpStartDateForNewData);
            this.grpStartDateTimeForNewData.Controls.Add(this.lblStartDateForNewData);
            this.grpStartDateTimeForNewData.Location = new System.Drawing.Point(28, 89);
            this.grpStartDateTimeForNewData.Name = "grpStartDateTimeForNewData";
            this.grpStartDateTimeForNewData.Size = new System.Drawing.Size(181, 71);
            this.grpStartDateTimeForNewData.TabIndex = 10;
            this.grpStartDateTimeForNewData.TabStop = false;
            this.grpStartDateTimeForNewData.Text = "開始年月日";
            // 
            // mskStartTimeForNewData
            // 
            this.mskStartTimeForNewData.BackColor = System.Drawing.Color.White;
            this.mskStartTimeForNewData.ForeColor = System.Drawing.Color.Black;
            this.mskStartTimeForNewData.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.mskStartTimeForNewData.Location = new System.Drawing.Point(111, 39);
            this.mskStartTimeForNewData.Mask = "90:00";
            this.mskStartTimeForNewData.Name = "mskStartTimeForNewData";
            this.mskStartTimeForNewData.Size = new System.Drawing.Size(55, 19);
            this.mskStartTimeForNewData.TabIndex = 3;
            this.mskStartTimeForNewData.Text = "1212";
            this.mskStartTimeForNewData.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mskStartTimeForNewData.ValidatingType = typeof(System.DateTime);
            // 
            // lblStartTimeForNewData
            // 
            this.lblStartTimeForNewData.ClearTextWithCleared = false;
            this.lblStartTimeForNewData.Emphasis = false;
            this.lblStartTimeForNewData.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblStartTimeForNewData.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStartTimeForNewData.Location = new System.Drawing.Point(111, 21);
            this.lblStartTimeForNewData.Name = "lblStartTimeForNewData";
            this.lblStartTimeForNewData.NormalForeColor = System.Drawing.Color.Black;
            this.lblStartTimeForNewData.Size = new System.Drawing.Size(55, 12);
            this.lblStartTimeForNewData.TabIndex = 2;
            this.lblStartTimeForNewData.Text = "時分";
            this.lblStartTimeForNewData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtpStartDateForNewData
            // 
            this.dtpStartDateForNewData.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpStartDateForNewData.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtpStartDateForNewData.CalendarTitleBackColor = System.Drawing.Color.Blue;
            this.dtpStartDateForNewData.CalendarTitleForeColor = System.Drawing.Color.White;
            this.dtpStartDateForNewData.CalendarTrailingForeColor = System.Drawing.Color.Gray;
            this.dtpStartDateForNewData.CheckOfNotInput = true;
            this.dtpStartDateForNewData.CustomFormat = "";
            this.dtpStartDateForNewData.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartDateForNewData.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dtpStartDateForNewData.Location = new System.Drawing.Point(14, 39);
            this.dtpStartDateForNewData.Name = "dtpStartDateForNewData";
            this.dtpStartDateForNewData.NullValueSupport = false;
            this.dtpStartDateForNewData.OriginalFormatForDate = default(CommonControlsLib.Controls.CustomDateTimePicker.OriginalFormatForDateValues);
            this.dtpStartDateForNewData.Role = "開始日";
            this.dtpStartDateForNewData.Size = new System.Drawing.Size(89, 19);
            this.dtpStartDateForNewData.TabIndex = 1;
            this.dtpStartDateForNewData.Value = new System.DateTime(2010, 8, 4, 21, 55, 34, 463);
            // 
            // lblStartDateForNewData
            // 
            this.lblStartDateForNewData.ClearTextWithCleared = false;
            this.lblStartDateForNewData.Emphasis = false;
            this.lblStartDateForNewData.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblStartDateForNewData.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStartDateForNewData.Location = new System.Drawing.Point(14, 21);
            this.lblStartDateForNewData.Name = "lblStartDateForNewData";
            this.lblStartDateForNewData.NormalForeColor = System.Drawing.Color.Black;
            this.lblStartDateForNewData.Size = new System.Drawing.Size(89, 12);
            this.lblStartDateForNewData.TabIndex = 0;
            this.lblStartDateForNewData.Text = "年月日";
            this.lblStartDateForNewData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // drpProduction
            // 
            this.drpProduction.BackColor = System.Drawing.Color.White;
            this.drpProduction.CheckOfNotSelect = true;
            this.drpProduction.DisplayMember = "Name";
            this.drpProduction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpProduction.ForeColor = System.Drawing.Color.Black;
            this.drpProduction.FormattingEnabled = true;
            this.drpProduction.IdField = "工程ID";
            this.drpProduction.Location = new System.Drawing.Point(19, 38);
            this.drpProduction.Name = "drpProduction";
            this.drpProduction.NameField = "工程名";
            this.drpProduction.Role = "工程";
            this.drpProduction.SelectedItem = null;
            this.drpProduction.Size = new System.Drawing.Size(203, 20);
            this.drpProduction.TabIndex = 1;
            this.drpProduction.ValueMember = "Id";
            this.drpProduction.SelectedIndexChanged += new System.EventHandler(this.drpProduction_SelectedIndexChanged);
            // 
            // lblProduction
            // 
            this.lblProduction.ClearTextWithCleared = false;
            this.lblProduction.Emphasis = false;
            this.lblProduction.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblProduction.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblProduction.Location = new System.Drawing.Point(19, 17);
            this.lblProduction.Name = "lblProduction";
            this.lblProduction.NormalForeColor = System.Drawing.Color.Black;
            this.lblProduction.Size = new System.Drawing.Size(77, 18);
            this.lblProduction.TabIndex = 0;
            this.lblProduction.Text = "工程";
            this.lblProduction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpPickupDatas
            // 
            this.grpPickupDatas.Controls.Add(this.btnPickupDatas);
            this.grpPickupDatas.Controls.Add(this.lblRangeForPickup);
            this.grpPickupDatas.Controls.Add(this.drpName);
            this.grpPickupDatas.Controls.Add(this.dtpEndDateForPickup);
            this.grpPickupDatas.Controls.Add(this.dtpStartDateForPickup);
            this.grpPickupDatas.Controls.Add(this.lblEndDateForPickup);
            this.grpPickupDatas.Controls.Add(this.lblStartDateForPickup);
            this.grpPickupDatas.Controls.Add(this.lblName);
            this.grpPickupDatas.Location = new System.Drawing.Point(12, 11);
            this.grpPickupDatas.Name = "grpPickupDatas";
            this.grpPickupDatas.Size = new System.Drawing.Size(255, 171);
            this.grpPickupDatas.TabIndex = 0;
            this.grpPickupDatas.TabStop = false;
            this.grpPickupDatas.Text = "閲覧";
            // 
            // btnPickupDatas
            // 
            this.btnPickupDatas.Location = new System.Drawing.Point(141, 132);
            this.btnPickupDatas.Name = "btnPickupDatas";
            this.btnPickupDatas.Size = new System.Drawing.Size(88, 23);
            this.btnPickupDatas.TabIndex = 7;
            this.btnPickupDatas.Text = "照会";
            this.btnPickupDatas.UseVisualStyleBackColor = true;
            this.btnPickupDatas.Click += new System.EventHandler(this.btnPickupDatas_Click);
            // 
            // lblRangeForPickup
            // 
            this.lblRangeForPickup.ClearTextWithCleared = false;
            this.lblRangeForPickup.Emphasis = false;
            this.lblRangeForPickup.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblRangeForPickup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRangeForPickup.Location = new System.Drawing.Point(112, 84);
            this.lblRangeForPickup.Name = "lblRangeForPickup";
            this.lblRangeForPickup.NormalForeColor = System.Drawing.Color.Black;
            this.lblRangeForPickup.Size = new System.Drawing.Size(29, 22);
            this.lblRangeForPickup.TabIndex = 4;
            this.lblRangeForPickup.Text = "～";
            this.lblRangeForPickup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // drpName
            // 
            this.drpName.BackColor = System.Drawing.Color.White;
            this.drpName.CheckOfNotSelect = true;
            this.drpName.DisplayMember = "Name";
            this.drpName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpName.ForeColor = System.Drawing.Color.Black;
            this.drpName.FormattingEnabled = true;
            this.drpName.IdField = "社員ID";
            this.drpName.Location = new System.Drawing.Point(19, 46);
            this.drpName.Name = "drpName";
            this.drpName.NameField = "氏名";
            this.drpName.Role = "社員名";
            this.drpName.SelectedItem = null;
            this.drpName.Size = new System.Drawing.Size(203, 20);
            this.drpName.TabIndex = 1;
            this.drpName.ValueMember = "Id";
            // 
            // dtpEndDateForPickup
            // 
            this.dtpEndDateForPickup.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpEndDateForPickup.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtpEndDateForPickup.CalendarTitleBackColor = System.Drawing.Color.Blue;
            this.dtpEndDateForPickup.CalendarTitleForeColor = System.Drawing.Color.White;
            this.dtpEndDateForPickup.CalendarTrailingForeColor = System.Drawing.Color.Gray;
            this.dtpEndDateForPickup.CheckOfNotInput = true;
            this.dtpEndDateForPickup.CustomFormat = "";
            this.dtpEndDateForPickup.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDateForPickup.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dtpEndDateForPickup.Location = new System.Drawing.Point(147, 104);
            this.dtpEndDateForPickup.Name = "dtpEndDateForPickup";
            this.dtpEndDateForPickup.NullValueSupport = false;
            this.dtpEndDateForPickup.OriginalFormatForDate = default(CommonControlsLib.Controls.CustomDateTimePicker.OriginalFormatForDateValues);
            this.dtpEndDateForPickup.Role = "終了日";
            this.dtpEndDateForPickup.Size = new System.Drawing.Size(89, 19);
            this.dtpEndDateForPickup.TabIndex = 6;
            this.dtpEndDateForPickup.Value = new System.DateTime(2010, 8, 4, 21, 55, 34, 463);
            // 
            // dtpStartDateForPickup
            // 
            this.dtpStartDateForPickup.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpStartDateForPickup.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtpStartDateForPickup.CalendarTitleBackColor = System.Drawing.Color.Blue;
            this.dtpStartDateForPickup.CalendarTitleForeColor = System.Drawing.Color.White;
            this.dtpStartDateForPickup.CalendarTrailingForeColor = System.Drawing.Color.Gray;
            this.dtpStartDateForPickup.CheckOfNotInput = true;
            this.dtpStartDateForPickup.CustomFormat = "";
            this.dtpStartDateForPickup.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartDateForPickup.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dtpStartDateForPickup.Location = new System.Drawing.Point(19, 104);
            this.dtpStartDateForPickup.Name = "dtpStartDateForPickup";
            this.dtpStartDateForPickup.NullValueSupport = false;
            this.dtpStartDateForPickup.OriginalFormatForDate = default(CommonControlsLib.Controls.CustomDateTimePicker.OriginalFormatForDateValues);
            this.dtpStartDateForPickup.Role = "開始日";
            this.dtpStartDateForPickup.Size = new System.Drawing.Size(89, 19);
            this.dtpStartDateForPickup.TabIndex = 3;
            this.dtpStartDateForPickup.Value = new System.DateTime(2010, 8, 4, 21, 55, 34, 463);
            // 
            // lblEndDateForPickup
            // 
            this.lblEndDateForPickup.ClearTextWithCleared = false;
            this.lblEndDateForPickup.Emphasis = false;
            this.lblEndDateForPickup.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblEndDateForPickup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEndDateForPickup.Location = new System.Drawing.Point(147, 89);
            this.lblEndDateForPickup.Name = "lblEndDateForPickup";
            this.lblEndDateForPickup.NormalForeColor = System.Drawing.Color.Black;
            this.lblEndDateForPickup.Size = new System.Drawing.Size(89, 12);
            this.lblEndDateForPickup.TabIndex = 5;
            this.lblEndDateForPickup.Text = "終了日";
            this.lblEndDateForPickup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStartDateForPickup
            // 
            this.lblStartDateForPickup.ClearTextWithCleared = false;
            this.lblStartDateForPickup.Emphasis = false;
            this.lblStartDateForPickup.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblStartDateForPickup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStartDateForPickup.Location = new System.Drawing.Point(19, 89);
            this.lblStartDateForPickup.Name = "lblStartDateForPickup";
            this.lblStartDateForPickup.NormalForeColor = System.Drawing.Color.Black;
            this.lblStartDateForPickup.Size = new System.Drawing.Size(89, 12);
            this.lblStartDateForPickup.TabIndex = 2;
            this.lblStartDateForPickup.Text = "開始日";
            this.lblStartDateForPickup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblName
            // 
            this.lblName.ClearTextWithCleared = false;
            this.lblName.Emphasis = false;
            this.lblName.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblName.Location = new System.Drawing.Point(20, 25);
            this.lblName.Name = "lblName";
            this.lblName.NormalForeColor = System.Drawing.Color.Black;
            this.lblName.Size = new System.Drawing.Size(77, 18);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "社員名";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataGridViewMaskedTextBoxColumn1
            // 
            this.dataGridViewMaskedTextBoxColumn1.HeaderText = "開始時刻";
            this.dataGridViewMaskedTextBoxColumn1.Mask = "0000/00/00 00:00";
            this.dataGridViewMaskedTextBoxColumn1.Name = "dataGridViewMaskedTextBoxColumn1";
            this.dataGridViewMaskedTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMaskedTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewMaskedTextBoxColumn2
            // 
            this.dataGridViewMaskedTextBoxColumn2.HeaderText = "終了時刻";
            this.dataGridViewMaskedTextBoxColumn2.Mask = "0000/00/00 00:00";
            this.dataGridViewMaskedTextBoxColumn2.Name = "dataGridViewMaskedTextBoxColumn2";
            this.dataGridViewMaskedTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMaskedTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // LblTitle
            // 
            this.LblTitle.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LblTitle.ForeColor = System.Drawing.Color.White;
            this.LblTitle.Image = global::DailyReportRegister.Properties.Resources.labelImage;
            this.LblTitle.Location = new System.Drawing.Point(-4, 9);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(1020, 34);
            this.LblTitle.TabIndex = 7;
            this.LblTitle.Text = "\u3000\u3000日報登録閲覧画面";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DailyReportRegistForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.ClientSize = new System.Drawing.Size(1016, 721);
            this.Controls.Add(this.LblTitle);
            this.Controls.Add(this.grpAll);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::DailyReportRegister.Properties.Settings.Default, "DailyRegistrationView", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = global::DailyReportRegister.Properties.Settings.Default.DailyRegistrationView;
            this.MaximizeBox = false;
            this.Name = "DailyReportRegistForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "日報登録閲覧画面";
            this.Load += new System.EventHandler(this.DailyReportRegistForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DailyReportRegistForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DailyReportRegistForm_KeyDown);
            this.dgvRowsHeaderMenu.ResumeLayout(false);
            this.grpAll.ResumeLayout(false);
            this.grpAll.PerformLayout();
            this.grpView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDatas)).EndInit();
            this.grpNewData.ResumeLayout(false);
            this.grpEndDateTimeForNewData.ResumeLayout(false);
            this.grpEndDateTimeForNewData.PerformLayout();
            this.grpStartDateTimeForNewData.ResumeLayout(false);
            this.grpStartDateTimeForNewData.PerformLayout();
            this.grpPickupDatas.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CommonControlsLib.Controls.CustomGroupBox grpAll;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnRegist;
        private CommonControlsLib.Controls.CustomGroupBox grpNewData;
        private CommonControlsLib.Controls.CustomGroupBox grpPickupDatas;
        private CommonControlsLib.Controls.CustomGroupBox grpView;
        private CommonControlsLib.Controls.CustomLabel lblName;
        private CommonControlsLib.Controls.CustomLabel lblEndDateForPickup;
        private CommonControlsLib.Controls.CustomLabel lblStartDateForPickup;
        private CommonControlsLib.Controls.CustomDateTimePicker dtpEndDateForPickup;
        private CommonControlsLib.Controls.CustomDateTimePicker dtpStartDateForPickup;
        private System.Windows.Forms.Button btnPickupDatas;
        private CommonControlsLib.Controls.CustomLabel lblRangeForPickup;
        private CommonControlsLib.Controls.CustomComboBox drpName;
        private CommonControlsLib.Controls.CustomComboBox drpProduction;
        private CommonControlsLib.Controls.CustomLabel lblProduction;
        private CommonControlsLib.Controls.CustomGroupBox grpStartDateTimeForNewData;
        private CommonControlsLib.Controls.CustomLabel lblStartTimeForNewData;
        private CommonControlsLib.Controls.CustomDateTimePicker dtpStartDateForNewData;
        private CommonControlsLib.Controls.CustomLabel lblStartDateForNewData;
        private CommonControlsLib.Controls.CustomMaskedTextBox mskStartTimeForNewData;
        private CommonControlsLib.Controls.CustomGroupBox grpEndDateTimeForNewData;
        private CommonControlsLib.Controls.CustomMaskedTextBox mskEndTimeForNewData;
        private CommonControlsLib.Controls.CustomLabel lblEndTimeForNewData;
        private CommonControlsLib.Controls.CustomDateTimePicker dtpEndDateForNewData;
        private CommonControlsLib.Controls.CustomLabel lblEndDateForNewData;
        private CommonControlsLib.Controls.CustomComboBox drpWork;
        private CommonControlsLib.Controls.CustomLabel lblWork;
        private CommonControlsLib.Controls.CustomComboBox drpWorkDetail;
        private CommonControlsLib.Controls.CustomLabel lblWorkDetail;
        private CommonControlsLib.Controls.CustomComboBox drpVisitRank;
        private CommonControlsLib.Controls.CustomLabel lblVisitRank;
        private CommonControlsLib.Controls.CustomComboBox drpWorkIndicationNo;
        private CommonControlsLib.Controls.CustomLabel lblWorkIndicationNo;
        private System.Windows.Forms.Button btnInsertNewData;
        private CommonProcessLib.CustomControl.DataGridViewMaskedTextBox.DataGridViewMaskedTextBoxColumn dataGridViewMaskedTextBoxColumn1;
        private CommonProcessLib.CustomControl.DataGridViewMaskedTextBox.DataGridViewMaskedTextBoxColumn dataGridViewMaskedTextBoxColumn2;
        internal CommonControlsLib.Controls.CustomDataGridView gridDatas;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TextBox txt_Err;
        private System.Windows.Forms.ContextMenuStrip dgvRowsHeaderMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Copy;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Paste;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Delete;
        private System.Windows.Forms.ToolStripMenuItem 分割ToolStripMenuItem;
        private System.Windows.Forms.DataGridViewComboBoxColumn colProduction;
        private System.Windows.Forms.DataGridViewComboBoxColumn colWork;
        private System.Windows.Forms.DataGridViewComboBoxColumn colWorkDetail;
        private System.Windows.Forms.DataGridViewComboBoxColumn colWorkIndicationNo;
        private System.Windows.Forms.DataGridViewComboBoxColumn colVisitRank;
        private CommonProcessLib.CustomControl.DataGridViewMaskedTextBox.DataGridViewMaskedTextBoxColumn colStartDateTime;
        private CommonProcessLib.CustomControl.DataGridViewMaskedTextBox.DataGridViewMaskedTextBoxColumn colEndDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn 工数ID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Delete;
        private System.Windows.Forms.DataGridViewCheckBoxColumn NextDayFlag;
        private System.Windows.Forms.Label LblTitle;
    }
}
