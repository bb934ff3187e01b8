using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 書式付き入力欄
    /// </summary>
    public class CustomMaskedTextBox : MaskedTextBox
    {
    }
}
