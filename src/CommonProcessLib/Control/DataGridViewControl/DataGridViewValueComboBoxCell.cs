/*
 * Combo box cell that maps between stored values and displayed text by scanning the DefaultView of
 * its DataTable DataSource. When there is no table or no match, it falls back to the base ComboBox
 * cell behavior.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace CommonProcessLib.Control.DataGridViewControl
{
    /// <summary>
    /// 一覧（DataTable）を持つコンボボックスセル。値（ValueMember）を表示（DisplayMember）に、入力された表示を値に変換し、
    /// 編集を始めるときは今の値を選んでおく。値が変わらないときは CellValueChanged を起こさない（Mono は同じ値でも起こすため）
    /// </summary>
    internal class DataGridViewValueComboBoxCell : DataGridViewComboBoxCell
    {
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                                                    TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // With rows (1, "Alpha") and (2, "Beta") and ValueMember on the first column, the
            // value 2 shows as "Beta". Matching is done on strings, so 2 and "2" both match.
            int index = this.IndexOf(this.ValueMember, value);
            if (index >= 0)
            {
                return Convert.ToString(this.List[index][this.DisplayMember]);
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
                                                   TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // Reverse lookup by displayed text. If two rows share a text, the first one wins.
            int index = this.IndexOf(this.DisplayMember, formattedValue);
            if (index >= 0)
            {
                return this.List[index][this.ValueMember];
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            // object.Equals compares boxed types too, so a stored int 1 and a new long 1 are
            // unequal and still go through base.SetValue.
            if (object.Equals(this.GetValue(rowIndex), value))
            {
                // Reports success without storing, so no CellValueChanged is raised.
                return true;
            }
            return base.SetValue(rowIndex, value);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // A cell filled with plain Items has no List and keeps the base selection. With a List
            // and no match, index -1 clears the editing control's selection.
            if (this.List != null)
            {
                ((ComboBox)this.DataGridView.EditingControl).SelectedIndex = this.IndexOf(this.ValueMember, this.Value);
            }
        }

        // 絞込み後の一覧
        private DataView List
        {
            get
            {
                // Anything other than a DataTable, including null after DeleteComboBoxCell, gives
                // no list.
                DataTable table = this.DataSource as DataTable;
                // The editing control binds to a DataTable through this view, so indices found
                // here line up with the filtered entries it shows.
                return table == null ? null : table.DefaultView;
            }
        }

        private int IndexOf(string column, object key)
        {
            // A null key never matches, so a cell with no value selects nothing.
            if (this.List == null || key == null)
            {
                return -1;
            }
            for (int i = 0; i < this.List.Count; i++)
            {
                // Convert.ToString turns DBNull into "", so a DBNull entry matches an empty key.
                if (Convert.ToString(this.List[i][column]) == Convert.ToString(key))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
