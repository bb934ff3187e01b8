/*
 * Row type for 社員マスター. 退社日 is nullable, so a row can hold no value for it.
 */
using System;

namespace CommonClassLib.Types.Db.Tables.PostgreSQL
{
    /// <summary>
    /// 社員マスターの一行（社員）
    /// </summary>
    public class 社員マスターTableDataSetType
    {
        public int 社員ID { get; set; }
        public string 氏名 { get; set; }
        public DateTime? 退社日 { get; set; }
        public string 権限コード { get; set; }
    }
}
