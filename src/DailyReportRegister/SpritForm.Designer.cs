namespace DailyReportRegister
{
    partial class SpritForm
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
            this.lblWorkIndicationNo = new System.Windows.Forms.Label();
            this.lblWorkIndicationNoValue = new System.Windows.Forms.Label();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.lblPeriodValue = new System.Windows.Forms.Label();
            this.drpWorkIndicationNo = new System.Windows.Forms.ComboBox();
            this.lblRatio = new System.Windows.Forms.Label();
            this.numRatio = new System.Windows.Forms.NumericUpDown();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.gridItems = new System.Windows.Forms.DataGridView();
            this.colWorkIndicationNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRatio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAllocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWorkIndicationNo
            // 
            this.lblWorkIndicationNo.Location = new System.Drawing.Point(12, 12);
            this.lblWorkIndicationNo.Name = "lblWorkIndicationNo";
            this.lblWorkIndicationNo.Size = new System.Drawing.Size(90, 18);
            this.lblWorkIndicationNo.Text = "作業指示書No";
            // 
            // lblWorkIndicationNoValue
            // 
            this.lblWorkIndicationNoValue.Location = new System.Drawing.Point(108, 12);
            this.lblWorkIndicationNoValue.Name = "lblWorkIndicationNoValue";
            this.lblWorkIndicationNoValue.Size = new System.Drawing.Size(300, 18);
            // 
            // lblPeriod
            // 
            this.lblPeriod.Location = new System.Drawing.Point(12, 36);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(90, 18);
            this.lblPeriod.Text = "作業時間";
            // 
            // lblPeriodValue
            // 
            this.lblPeriodValue.Location = new System.Drawing.Point(108, 36);
            this.lblPeriodValue.Name = "lblPeriodValue";
            this.lblPeriodValue.Size = new System.Drawing.Size(300, 18);
            // 
            // drpWorkIndicationNo
            // 
            this.drpWorkIndicationNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpWorkIndicationNo.Location = new System.Drawing.Point(12, 66);
            this.drpWorkIndicationNo.Name = "drpWorkIndicationNo";
            this.drpWorkIndicationNo.Size = new System.Drawing.Size(203, 20);
            this.drpWorkIndicationNo.TabIndex = 0;
            // 
            // lblRatio
            // 
            this.lblRatio.Location = new System.Drawing.Point(224, 69);
            this.lblRatio.Name = "lblRatio";
            this.lblRatio.Size = new System.Drawing.Size(40, 18);
            this.lblRatio.Text = "割合";
            // 
            // numRatio
            // 
            this.numRatio.Location = new System.Drawing.Point(266, 66);
            this.numRatio.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRatio.Name = "numRatio";
            this.numRatio.Size = new System.Drawing.Size(55, 19);
            this.numRatio.TabIndex = 1;
            this.numRatio.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(330, 64);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "追加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(330, 94);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "削除";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // gridItems
            // 
            this.gridItems.AllowUserToAddRows = false;
            this.gridItems.AllowUserToDeleteRows = false;
            this.gridItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colWorkIndicationNo,
            this.colRatio,
            this.colAllocation});
            this.gridItems.Location = new System.Drawing.Point(12, 94);
            this.gridItems.MultiSelect = false;
            this.gridItems.Name = "gridItems";
            this.gridItems.ReadOnly = true;
            this.gridItems.RowHeadersWidth = 30;
            this.gridItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridItems.Size = new System.Drawing.Size(309, 150);
            this.gridItems.TabIndex = 3;
            // 
            // colWorkIndicationNo
            // 
            this.colWorkIndicationNo.FillWeight = 160F;
            this.colWorkIndicationNo.HeaderText = "作業指示書No";
            this.colWorkIndicationNo.Name = "colWorkIndicationNo";
            // 
            // colRatio
            // 
            this.colRatio.FillWeight = 50F;
            this.colRatio.HeaderText = "割合";
            this.colRatio.Name = "colRatio";
            // 
            // colAllocation
            // 
            this.colAllocation.FillWeight = 60F;
            this.colAllocation.HeaderText = "時間(分)";
            this.colAllocation.Name = "colAllocation";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(249, 254);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(330, 254);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SpritForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(417, 289);
            this.Controls.Add(this.lblWorkIndicationNo);
            this.Controls.Add(this.lblWorkIndicationNoValue);
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.lblPeriodValue);
            this.Controls.Add(this.drpWorkIndicationNo);
            this.Controls.Add(this.lblRatio);
            this.Controls.Add(this.numRatio);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.gridItems);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::DailyReportRegister.Properties.Settings.Default, "DailySplitView", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = global::DailyReportRegister.Properties.Settings.Default.DailySplitView;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpritForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "分割";
            ((System.ComponentModel.ISupportInitialize)(this.numRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblWorkIndicationNo;
        private System.Windows.Forms.Label lblWorkIndicationNoValue;
        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.Label lblPeriodValue;
        private System.Windows.Forms.ComboBox drpWorkIndicationNo;
        private System.Windows.Forms.Label lblRatio;
        private System.Windows.Forms.NumericUpDown numRatio;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.DataGridView gridItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWorkIndicationNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRatio;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAllocation;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
