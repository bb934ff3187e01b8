/*
 * Row type for 工数マスター. 工数ID and 日付 are nullable, and TableAccessor.Insert sends every property,
 * including a null 工数ID.
 */
using System;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 工数マスターの一行（工数（社員・日付ごと））
    /// </summary>
    public class 工数マスターTableDataSetType
    {
        public int? 工数ID { get; set; }
        public int 社員ID { get; set; }
        public DateTime? 日付 { get; set; }
        public int 入力社員ID { get; set; }
        public DateTime 入力日 { get; set; }
    }
}
