/*
 * Pairs the row type for 作業詳細マスター with static FieldType constants for its four columns. The
 * constants carry the same names as the row properties.
 */
using CommonClassLib.Types.Db;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 作業詳細マスターの一行（作業詳細）
    /// </summary>
    public class 作業詳細マスターTableDataSetType
    {
        public int 工程ID { get; set; }
        public int 作業ID { get; set; }
        public int 作業詳細ID { get; set; }
        public string 作業詳細名 { get; set; }
    }

    /// <summary>
    /// 作業詳細マスターの列
    /// </summary>
    public static class 作業詳細マスターTableFieldsType
    {
        public static readonly FieldType 工程ID = new FieldType("工程ID");
        public static readonly FieldType 作業ID = new FieldType("作業ID");
        /// <summary>
        /// 作業詳細ID is listed together with 工程ID and 作業ID, the same pair that 作業マスター carries.
        /// </summary>
        public static readonly FieldType 作業詳細ID = new FieldType("作業詳細ID");
        public static readonly FieldType 作業詳細名 = new FieldType("作業詳細名");
    }
}
