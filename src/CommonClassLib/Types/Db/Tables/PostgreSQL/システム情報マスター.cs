/*
 * Row type for システム情報マスター, holding 日付変更時刻 as text.
 */
namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// システム情報マスターの一行（システム情報）
    /// </summary>
    public class システム情報マスターTableDataSetType
    {
        public string 日付変更時刻 { get; set; }
    }
}
