/*
 * DateTimePicker that represents an empty entry as null through the built-in check box. When
 * NullValueSupport shows the check box, an unchecked box reads as null and assigning null unchecks
 * it. The display format comes from a two-value enum that switches the control to a custom format
 * string.
 */
using System;
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 未入力（null）を扱える日付入力
    /// </summary>
    public class CustomDateTimePicker : DateTimePicker
    {
        /// <summary>
        /// 表示書式
        /// </summary>
        public enum OriginalFormatForDateValues
        {
            /// <summary>yyyy/MM/dd</summary>
            YearMonthDay,
            /// <summary>yyyy/MM</summary>
            YearMonth
        }

        private OriginalFormatForDateValues originalFormatForDate;

        /// <summary>未入力を入力エラーとするか</summary>
        public bool CheckOfNotInput { get; set; }
        /// <summary>入力欄の役割（メッセージ用）</summary>
        public string Role { get; set; }

        /// <summary>未入力（チェックを外した状態）を許すか</summary>
        public bool NullValueSupport
        {
            get { return this.ShowCheckBox; }
            set { this.ShowCheckBox = value; }
        }

        /// <summary>表示書式</summary>
        public OriginalFormatForDateValues OriginalFormatForDate
        {
            get
            {
                return this.originalFormatForDate;
            }
            set
            {
                this.originalFormatForDate = value;
                this.Format = DateTimePickerFormat.Custom;
                // Any value other than YearMonth gives the full date format.
                this.CustomFormat = value == OriginalFormatForDateValues.YearMonth ? "yyyy/MM" : "yyyy/MM/dd";
            }
        }

        /// <summary>入力された日時（未入力なら null）</summary>
        public new DateTime? Value
        {
            get
            {
                // When the check box is hidden, Checked is ignored and the date is always
                // returned.
                if (this.NullValueSupport && !this.Checked)
                {
                    return null;
                }
                return base.Value;
            }
            set
            {
                if (value.HasValue)
                {
                    // Value is set before Checked, so a previously unchecked box becomes checked
                    // with the new date.
                    base.Value = value.Value;
                    this.Checked = true;
                }
                else if (this.NullValueSupport)
                {
                    this.Checked = false;
                }
            }
        }
    }
}
