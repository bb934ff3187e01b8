/*
 * Pairs the row type for 工程マスター with static FieldType constants for its two columns. The constants
 * carry the same names as the row properties.
 */
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 工程マスターの一行（工程）
    /// </summary>
    public class 工程マスターTableDataSetType
    {
        public int 工程ID { get; set; }
        public string 工程名 { get; set; }
    }

    /// <summary>
    /// 工程マスターの列
    /// </summary>
    public static class 工程マスターTableFieldsType
    {
        public static readonly FieldType 工程ID = new FieldType("工程ID");
        public static readonly FieldType 工程名 = new FieldType("工程名");
    }
}
