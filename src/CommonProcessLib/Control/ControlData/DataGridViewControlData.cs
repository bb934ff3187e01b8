/*
 * Pairs one DataTable list with the grid column it feeds and a flag saying whether new rows get
 * that list.
 */
using System.Data;

namespace CommonProcessLib.Control.ControlData
{
    /// <summary>
    /// グリッドのコンボボックス列一つの一覧
    /// </summary>
    public class DataGridViewControlData
    {
        /// <param name="list">一覧（1列目が値、2列目が表示。1列だけなら文字列の一覧）</param>
        /// <param name="columnIndex">列の位置</param>
        /// <param name="isDefault">行を追加したときから一覧を持たせるか</param>
        public DataGridViewControlData(DataTable list, int columnIndex, bool isDefault)
        {
            this.List = list;
            this.ColumnIndex = columnIndex;
            this.IsDefault = isDefault;
        }

        /// <summary>
        /// Shared, not copied; SetComboBoxCellAuto gives each cell its own copy.
        /// </summary>
        public DataTable List { get; private set; }
        public int ColumnIndex { get; private set; }
        public bool IsDefault { get; private set; }
    }
}
