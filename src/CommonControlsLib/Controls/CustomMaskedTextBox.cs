/*
 * Converts the mask's text into a ValidatingType value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 書式付き入力欄
    /// </summary>
    public class CustomMaskedTextBox : MaskedTextBox
    {
        /// <summary>
        /// 入力を ValidatingType の値に変換する（入力が足りないか変換できなければ null）。Mono の MaskedTextBox はこれを持たないため、ここで行う
        /// </summary>
        public new object ValidateText()
        {
            if (!this.MaskCompleted)
            {
                return null;
            }
            if (this.ValidatingType == null)
            {
                // Without a ValidatingType, the raw Text string is returned.
                return this.Text;
            }
            try
            {
                return TypeDescriptor.GetConverter(this.ValidatingType).ConvertFromString(this.Text);
            }
            catch (Exception)
            {
                // Every conversion failure becomes null, the same result as an incomplete mask.
                return null;
            }
        }
    }
}
