/*
 * Lets a DataGridView column be edited through a MaskedTextBox. The column stores the mask string.
 * The cell's EditType tells the grid which editing control to use. When editing starts,
 * InitializeEditingControl copies the owning column's mask and the cell's formatted value into
 * that control. From then on, every text change marks the current cell dirty, so the grid commits
 * the control's Text, a plain string, back as the cell value.
 */
using System;
using System.Windows.Forms;

namespace CommonProcessLib.CustomControl.DataGridViewMaskedTextBox
{
    /// <summary>
    /// 書式（Mask）付きで入力する列
    /// </summary>
    public class DataGridViewMaskedTextBoxColumn : DataGridViewColumn
    {
        /// <summary>
        /// The new cell becomes the column's cell template, so rows added to the grid get a masked
        /// cell.
        /// </summary>
        public DataGridViewMaskedTextBoxColumn()
            : base(new DataGridViewMaskedTextBoxCell())
        {
        }

        /// <summary>入力書式</summary>
        public string Mask { get; set; }

        public override object Clone()
        {
            // base.Clone only copies DataGridViewColumn's own properties. Without the next line,
            // copied columns would lose their mask and edit unmasked.
            DataGridViewMaskedTextBoxColumn column = (DataGridViewMaskedTextBoxColumn)base.Clone();
            column.Mask = this.Mask;
            return column;
        }
    }

    /// <summary>
    /// 書式付きで入力するセル。値は入力された文字列
    /// </summary>
    public class DataGridViewMaskedTextBoxCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            // The grid creates or reuses a control of this type when editing starts, and then
            // calls InitializeEditingControl.
            get { return typeof(DataGridViewMaskedTextBoxEditingControl); }
        }

        /// <summary>
        /// 編集用の MaskedTextBox に列の書式と値を入れる。
        /// DataGridViewTextBoxCell の処理は編集コントロールを TextBox に置き換えてしまう（Mono）ので呼ばない
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The as cast yields null if the grid is editing with some other control type, and
            // then nothing is set.
            DataGridViewMaskedTextBoxEditingControl control = this.DataGridView.EditingControl as DataGridViewMaskedTextBoxEditingControl;
            if (control != null)
            {
                // The mask is applied before Text so that the initial value is laid into this
                // column's mask rather than one left over from an earlier cell. A null value
                // becomes an empty string through Convert.ToString.
                control.SetMask(this.OwningColumn);
                control.Text = Convert.ToString(initialFormattedValue);
            }
        }
    }

    /// <summary>
    /// セルの編集に使う MaskedTextBox
    /// </summary>
    public class DataGridViewMaskedTextBoxEditingControl : MaskedTextBox, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        /// <summary>
        /// OnTextChanged sets this flag when text changes, and the grid reads it to decide whether
        /// the edit changed the value.
        /// </summary>
        public bool EditingControlValueChanged { get; set; }

        public object EditingControlFormattedValue
        {
            // The value is the mask-formatted Text string, not a parsed type.
            get { return this.Text; }
            set { this.Text = Convert.ToString(value); }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.IBeam; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the font is taken from the cell style; colours and alignment keep the control's
            // own settings.
            this.Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Masking with KeyCode drops the modifiers, so Shift+Left or Ctrl+Home still match the
            // cases below. Caret and delete keys always stay in the control. Any other key, such
            // as Up or Tab, goes to the grid whenever the grid wants it.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                case Keys.Back:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }

        /// <summary>列の書式を使う</summary>
        internal void SetMask(DataGridViewColumn owningColumn)
        {
            DataGridViewMaskedTextBoxColumn column = owningColumn as DataGridViewMaskedTextBoxColumn;
            // A column that is not a masked column gives an empty mask, which lets the control
            // accept any text.
            this.Mask = column == null ? string.Empty : column.Mask;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // Focus comes first so that the selection is made in the control that has the input
            // caret.
            this.Focus();
            if (selectAll)
            {
                this.SelectAll();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Text changes made before a grid is attached are not reported. Once attached,
            // NotifyCurrentCellDirty makes the grid treat the cell as holding an uncommitted edit.
            if (this.EditingControlDataGridView != null)
            {
                this.EditingControlValueChanged = true;
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
