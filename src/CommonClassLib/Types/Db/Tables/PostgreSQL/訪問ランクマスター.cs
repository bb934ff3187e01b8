/*
 * Pairs the row type for 訪問ランクマスター with static FieldType constants for its two columns. The
 * constants carry the same names as the row properties.
 */
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 訪問ランクマスターの一行（訪問ランク）
    /// </summary>
    public class 訪問ランクマスターTableDataSetType
    {
        public int 訪問ランクID { get; set; }
        public string 訪問ランク名 { get; set; }
    }

    /// <summary>
    /// 訪問ランクマスターの列
    /// </summary>
    public static class 訪問ランクマスターTableFieldsType
    {
        public static readonly FieldType 訪問ランクID = new FieldType("訪問ランクID");
        public static readonly FieldType 訪問ランク名 = new FieldType("訪問ランク名");
    }
}
