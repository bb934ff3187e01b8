/*
 * Pairs the row type for 作業マスター, whose properties are named after its columns, with static
 * FieldType constants that carry the same names as strings.
 */
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 作業マスターの一行（作業）
    /// </summary>
    public class 作業マスターTableDataSetType
    {
        public int 工程ID { get; set; }
        public int 作業ID { get; set; }
        public string 作業名 { get; set; }
        public string 判定区分 { get; set; }
    }

    /// <summary>
    /// 作業マスターの列
    /// </summary>
    public static class 作業マスターTableFieldsType
    {
        /// <summary>
        /// Each string repeats the name of the matching property of 作業マスターTableDataSetType.
        /// </summary>
        public static readonly FieldType 工程ID = new FieldType("工程ID");
        public static readonly FieldType 作業ID = new FieldType("作業ID");
        public static readonly FieldType 作業名 = new FieldType("作業名");
        public static readonly FieldType 判定区分 = new FieldType("判定区分");
    }
}
