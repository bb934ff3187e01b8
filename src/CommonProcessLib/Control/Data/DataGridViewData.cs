/*
 * Holds one grid cell's stored value together with the text the cell displays.
 */
namespace CommonProcessLib.Control.Data
{
    /// <summary>
    /// グリッドのセル一つの値
    /// </summary>
    public class DataGridViewData
    {
        public DataGridViewData(object code, string value)
        {
            this.code = code;
            this.value = value;
        }

        /// <summary>セルの値</summary>
        public object code;
        /// <summary>セルに表示している文字</summary>
        public string value;
    }
}
