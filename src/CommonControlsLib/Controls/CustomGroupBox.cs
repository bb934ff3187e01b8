/*
 * Empties the input controls inside the group, recursing into nested containers. CustomComboBox
 * lists are cleared, text boxes are emptied, and a CustomLabel is emptied only when its
 * ClearTextWithCleared is set. Other controls are left as they are.
 */
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 中の入力をまとめてクリアできるグループ
    /// </summary>
    public class CustomGroupBox : GroupBox
    {
        /// <summary>中の入力を空にする（ラベルは ClearTextWithCleared のものだけ）</summary>
        public void Clear()
        {
            Clear(this.Controls);
        }

        private static void Clear(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                // Removes the items themselves, not just the selection, so the list must be
                // rebuilt with Create afterwards.
                if (control is CustomComboBox)
                {
                    ((CustomComboBox)control).Clear();
                }
                else if (control is TextBoxBase)
                {
                    control.Text = string.Empty;
                }
                else if (control is CustomLabel && ((CustomLabel)control).ClearTextWithCleared)
                {
                    control.Text = string.Empty;
                }
                // Runs for every child, including ones already handled, so controls inside nested
                // panels are reached.
                Clear(control.Controls);
            }
        }
    }
}
