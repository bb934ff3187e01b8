using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// データグリッドビュー
    /// </summary>
    public class CustomDataGridView : DataGridView
    {
    }
}
